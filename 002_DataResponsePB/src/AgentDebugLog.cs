/*
 * Builds a JSON record of a debug event from a fixed session id, the run and hypothesis ids,
 * location, message, extra data and the current UTC time in Unix milliseconds, then logs it with a
 * tag through GameDebug.LogType.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public static class AgentDebugLog
{
	public static void Log(string location, string message, string hypothesisId, Dictionary<string, object> data = null, string runId = "pre-fix", GameDebugCategory category = GameDebugCategory.SkillSystem)
	{
		if (data == null)
		{
			data = new Dictionary<string, object>();
		}
		var logData = new
		{
			sessionId = "55d494",
			runId = runId,
			hypothesisId = hypothesisId,
			location = location,
			message = message,
			data = data,
			timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
		};
		string json = JsonConvert.SerializeObject(logData);
		GameDebug.LogType("[AGENT_DEBUG] " + json, category);
	}
}

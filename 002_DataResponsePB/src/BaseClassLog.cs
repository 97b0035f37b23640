/*
 * Log, Warning and Error take any object, but their bodies are empty, so calls have no effect.
 */
using System;
using UnityEngine;

public class BaseClassLog
{
    public void Log(System.Object obj)
    {
    }

    public void Warning(System.Object obj)
    {
    }

    public void Error(System.Object obj)
    {
    }
}

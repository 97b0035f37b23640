/*
 * Posts Dev-build diagnostic messages to a Telegram chat through the bot sendMessage endpoint. It
 * uses a lazily created singleton MonoBehaviour that survives scene loads. Outside Dev builds, the
 * text goes only to the Unity log.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Core.Manager;
using GameCore;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;


    public class TelegramApi : MonoBehaviour
    {
        private static TelegramApi instance;
        public static string chatId = "<telegram-chat-id>";
        public static string token = "<telegram-bot-token>";

        public static TelegramApi Instance
        {
            get
            {
                // The first read with no instance creates a new GameObject with this component.
                // Its Awake then registers it as the instance.
                if (instance == null) instance = new GameObject($"TelegramApi").AddComponent<TelegramApi>();
                return instance;
            }
        }

        void Awake()
        {
            // A second copy destroys only its own component, not its GameObject, and the first
            // instance stays in place.
            if (instance != null && instance != this)
            {
                Destroy(this);
                return;
            }

            instance = this;
            DontDestroyOnLoad(this);
        }


        public void sendToTelegram(string text)
        {
            if (GamePref.Dev)
            {
                // Null or empty text sends nothing.
                if (string.IsNullOrEmpty(text)) return;
                var craetTime = System.DateTimeOffset.Now.LocalDateTime.ToString("dd-MM-yy hh:mm:ss");
                // The header holds the timestamp, current player id and device id in HTML
                // blockquotes. The text is appended as-is, so with parse_mode HTML any markup in
                // it is interpreted too.
                var Temp = $"<blockquote><b>{craetTime}</b></blockquote>\n" +
                        $"user: <blockquote><b>{PlayerManager.Instance.CurrentPlayerId}</b></blockquote>\n" +
                        $"device: <blockquote><b>{GamePref.device_id}</b></blockquote>\n"+
                           text;
                    var message = new 
                    { 
                        chat_id = chatId, 
                        parse_mode="HTML", 
                        text= Temp
                    };

                    var jsonMessage = JsonConvert.SerializeObject(message);

                    // Tạo request POST gửi tin nhắn
                    var www = new UnityWebRequest($"https://api.telegram.org/bot{token}/sendMessage", "POST");
                    // The request is started but never awaited or read, so a failed send goes
                    // unnoticed by the caller.
                    www.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jsonMessage));
                    www.downloadHandler = new DownloadHandlerBuffer();
                    www.SetRequestHeader("Content-Type", "application/json");

                    // Gửi request
                    www.SendWebRequest();
            }
            else
            {
                Debug.Log("text:" + text);
            }
        }
        
    }

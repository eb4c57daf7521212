// Stand-in of the Unity 4 engine for this project: WWW does real HTTP in the background (POST of a url-encoded
// form when fields were added, else GET). Frames run faster than real time, so isDone waits for an answer up to
// 2 s of real time after the request started.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool done;
        string _text = "", _error;
        readonly Task task;
        readonly DateTime answerBy = DateTime.UtcNow.AddSeconds(2);

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    using (var resp = form == null || form.fields.Count == 0 ? await client.GetAsync(url)
                        : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                    {
                        _text = System.Text.Encoding.UTF8.GetString(await resp.Content.ReadAsByteArrayAsync());
                        if (!resp.IsSuccessStatusCode) _error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { _error = e.Message; }
                finally { done = true; }
            });
        }

        public bool isDone { get { if (!done) task.Wait(Math.Max(0, (int)(answerBy - DateTime.UtcNow).TotalMilliseconds)); return done; } }
        public string error { get { return done ? _error : null; } }
        public string text { get { return done ? _text : ""; } }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }
}

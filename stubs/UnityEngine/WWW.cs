// Stand-in for UnityEngine.WWW and WWWForm over real HTTP: a form is posted url-encoded, otherwise GET.
// The loop waits for open requests before each frame, so a run against a local server is repeatable.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static readonly List<WWW> pending = new List<WWW>();
		readonly Task task;
		string body, failure;
		byte[] data;

		public string url { get; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Fetch(form);
			lock (pending) pending.Add(this);
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null
					? await client.GetAsync(url).ConfigureAwait(false)
					: await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				body = System.Text.Encoding.UTF8.GetString(data);
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.InnerException?.Message ?? e.Message;
				body = "";
				data = new byte[0];
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? body : ""; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public void Dispose() { }

		internal static void WaitForPending()
		{
			WWW[] open;
			lock (pending) { open = pending.ToArray(); pending.Clear(); }
			foreach (WWW w in open) w.task.Wait(TimeSpan.FromSeconds(35));
		}
	}
}

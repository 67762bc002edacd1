// Stand-in for the Unity engine: WWW and WWWForm send real HTTP POSTs with the form's fields.
// The environment variable GAME_SERVER_URL points the game server's address, https://gs.example, at another one (this machine's).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW
	{
		private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task _request;

		public WWW(string url, WWWForm form)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (!string.IsNullOrEmpty(server)) url = url.Replace("https://gs.example", server.TrimEnd('/'));
			_request = post(url, form);
		}

		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }
		internal bool isDone => _request.IsCompleted;

		private async Task post(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await _client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}

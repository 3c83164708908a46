// Stand-in for the Unity engine: WWW and WWWForm over HTTP, and PlayerPrefs kept in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		List<string> fields = new List<string>();

		public void AddField(string fieldName, string value) { fields.Add(System.Uri.EscapeDataString(fieldName) + "=" + System.Uri.EscapeDataString(value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public byte[] data => System.Text.Encoding.UTF8.GetBytes(string.Join("&", fields));
	}

	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };
		Task<string[]> answer;
		public string url;

		public WWW(string url, WWWForm form) : this(url, form.data) { }

		// the post goes to GAME_SERVER (e.g. http://127.0.0.1:8080) in place of the URL's scheme, host and port; url stays as written
		public WWW(string url, byte[] postData)
		{
			string server = System.Environment.GetEnvironmentVariable("GAME_SERVER");
			this.url = url;
			// Unlike Unity, which posts to url as given, this posts to GAME_SERVER plus the URL's
			// path when that variable is set.
			answer = Post(string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new System.Uri(url).PathAndQuery, new ByteArrayContent(postData));
		}

		async Task<string[]> Post(string target, ByteArrayContent content)
		{
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			try {
				HttpResponseMessage response = await client.PostAsync(target, content);
				string body = await response.Content.ReadAsStringAsync();
				return new[] { body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
			} catch (System.Exception e) {
				return new[] { "", e.Message };
			}
		}

		// both wait for the answer: a coroutine that yields a WWW resumes once it is in
		public string text => answer.Result[0];
		public string error => answer.Result[1];
	}

	public static class PlayerPrefs
	{
		// the file named by PLAYER_PREFS, else one in the temp folder; it lasts from one run to the next
		public static string file = System.Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? Path.Combine(Path.GetTempPath(), "ChemtrailDefender.prefs");
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		/// <summary>
		/// Writes the file on every set, unlike Unity, which writes on Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value)); }
		public static void Reload() { prefs = null; } // host-side: read the file again, as a new run does
	}
}

// Stand-in for Unity's WWW and WWWForm (part of the engine stand-in): a real HTTP POST of the
// form's fields through HttpClient, which honours the machine's proxy setting.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		internal Task<string> task;

		public WWW(string url, WWWForm form)
		{
			task = Task.Run(async () => {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage r = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					r.EnsureSuccessStatusCode();
					return await r.Content.ReadAsStringAsync();
				}
			});
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
		public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
		public void Dispose() { }

		public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s); }
	}
}

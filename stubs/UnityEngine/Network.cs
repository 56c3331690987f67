// Stand-in for Unity (UnityEngine): networking between two players, and web requests.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RPCMode
	{
		Others
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class RPCAttribute : Attribute
	{
	}

	public static class Network
	{
		public static bool isServer;
		public static bool isClient;
	}

	public class NetworkView : Behaviour
	{
		// With no peer the call goes nowhere.
		public void RPC (string name, RPCMode mode, params object[] args)
		{
		}
	}

	// A real HTTP GET; a coroutine that yields it resumes when it is done.
	public class WWW
	{
		readonly Task<(string error, string text)> request;

		public WWW (string url) => request = Get (url);

		public bool isDone => request.IsCompleted;
		public string error => request.Result.error;
		public string text => request.Result.text;

		public static string EscapeURL (string s) => Uri.EscapeDataString (s);

		static async Task<(string, string)> Get (string url)
		{
			try {
				using var client = new HttpClient ();
				using HttpResponseMessage answer = await client.GetAsync (url);
				string body = await answer.Content.ReadAsStringAsync ();
				return (answer.IsSuccessStatusCode ? null : (int)answer.StatusCode + " " + answer.ReasonPhrase, body);
			} catch (Exception e) {
				return (e.Message, "");
			}
		}
	}
}

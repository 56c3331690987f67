// Stand-in for Unity (UnityEngine): networking between two players, and web requests.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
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

	// Two peers over TCP, one call a line: the method's name and its arguments, separated by tabs.
	public static class Network
	{
		public static bool isServer;
		public static bool isClient;
		static TextWriter peer;
		internal static readonly ConcurrentQueue<string[]> inbox = new ConcurrentQueue<string[]> ();

		// Listens on this machine only.
		public static void InitializeServer (int connections, int listenPort, bool useNat)
		{
			var listener = new TcpListener (IPAddress.Loopback, listenPort);
			listener.Start ();
			isServer = true;
			new Thread (() => Attach (listener.AcceptTcpClient ())) { IsBackground = true }.Start ();
		}

		public static void Connect (string host, int port)
		{
			Attach (new TcpClient (host, port));
			isClient = true;
		}

		static void Attach (TcpClient client)
		{
			var reader = new StreamReader (client.GetStream ());
			peer = new StreamWriter (client.GetStream ()) { AutoFlush = true };
			new Thread (() => {
				try {
					for (string line; (line = reader.ReadLine ()) != null;)
						inbox.Enqueue (line.Split ('\t'));
				} catch (IOException) {
					// The other player has gone.
				}
			}) { IsBackground = true }.Start ();
		}

		// With no peer the call goes nowhere.
		internal static void Send (string name, object[] args)
		{
			try {
				peer?.WriteLine (string.Join ('\t', args.Prepend (name)));
			} catch (IOException) {
				peer = null;
			}
		}
	}

	public class NetworkView : Behaviour
	{
		public void RPC (string name, RPCMode mode, params object[] args) => Network.Send (name, args);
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

// Stands in for the game's score server, which cannot be had. It listens on this machine and serves as the HTTP
// proxy that http_proxy points at, so the game's requests to scores.example reach it unchanged. Scores are kept in
// memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

public static class ScoreServer
{
	// The same placeholder that the game's scripts sign with.
	const string secretKey = "SECRET_KEY_PLACEHOLDER";
	static readonly List<(string name, int score)> scores = new List<(string, int)> ();

	public static void Main (string[] args)
	{
		Console.WriteLine ("score server on " + Start (int.Parse (args [0])).LocalEndpoint);
		Thread.Sleep (Timeout.Infinite);
	}

	// Answers one request after the other on a thread of its own.
	public static TcpListener Start (int port)
	{
		var listener = new TcpListener (IPAddress.Loopback, port);
		listener.Start ();
		new Thread (() => {
			while (true)
				using (TcpClient client = listener.AcceptTcpClient ())
					try {
						Answer (client.GetStream ());
					} catch (Exception e) {
						Console.WriteLine ("bad request: " + e.Message);
					}
		}) { IsBackground = true }.Start ();
		return listener;
	}

	static void Answer (NetworkStream stream)
	{
		var reader = new StreamReader (stream);
		// A proxy is asked for the whole URL: GET http://scores.example/Unity/display.php HTTP/1.1
		var url = new Uri (new Uri ("http://scores.example"), reader.ReadLine ().Split (' ') [1]);
		while (reader.ReadLine () is string header && header != "")
			;
		var query = HttpUtility.ParseQueryString (url.Query);
		(int status, string body) = url.AbsolutePath switch {
			"/Unity/addscore.php" => Add (query ["name"], query ["score"], query ["hash"]),
			"/Unity/display.php" => (200, string.Concat (scores.OrderByDescending (s => s.score).Select (s => s.name + " " + s.score + "\n"))),
			_ => (404, "not found\n")
		};
		byte[] bytes = Encoding.UTF8.GetBytes (body);
		stream.Write (Encoding.ASCII.GetBytes ($"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nContent-Type: text/plain\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
		stream.Write (bytes);
	}

	static (int, string) Add (string name, string score, string hash)
	{
		string signed = Convert.ToHexStringLower (MD5.HashData (Encoding.UTF8.GetBytes (name + score + secretKey)));
		if (hash != signed || !int.TryParse (score, out int points))
			return (403, "wrong hash\n");
		scores.Add ((name, points));
		Console.WriteLine ("stored " + name + " " + points);
		return (200, "stored\n");
	}
}

// Stand-in for the game's score server, which can't be had: a loopback HTTP listener that keeps a
// clear count per app, adds one when the form's `update` is 1, and answers the count as plain text.
// Reached through a proxy setting (http_proxy, or HttpClient.DefaultProxy) pointed at this machine.
// Start: dotnet run --project stubs -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public class ScoreServer
{
	readonly TcpListener listener;
	readonly Dictionary<string, int> clears = new Dictionary<string, int>();
	public readonly int port;

	public ScoreServer(int port = 0)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		this.port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run(Serve);
	}

	public void Stop() { listener.Stop(); }

	async Task Serve()
	{
		while (true) {
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
			using (client) Answer(client.GetStream());
		}
	}

	void Answer(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		int length = 0;
		for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine()) {
			if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
		}
		char[] body = new char[length];
		for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
		var form = HttpUtility.ParseQueryString(new string(body));
		string app = form["app"] ?? "";
		int count;
		lock (clears) {
			clears.TryGetValue(app, out count);
			if (form["update"] == "1") clears[app] = ++count;
		}
		byte[] text = Encoding.ASCII.GetBytes(count.ToString());
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + text.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(head, 0, head.Length);
		stream.Write(text, 0, text.Length);
	}

	static void Main(string[] args)
	{
		ScoreServer server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : 8765);
		Console.WriteLine("Score server on 127.0.0.1:" + server.port);
		Thread.Sleep(Timeout.Infinite);
	}
}

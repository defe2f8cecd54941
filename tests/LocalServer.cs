/*
 * Serves byte arrays from Files over HTTP on a loopback port picked at construction, using a
 * background thread. Every request is counted per path in Hits, including those answered 404. Both
 * dictionaries are read under one lock on Hits.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>A file server on 127.0.0.1 for the code's downloads; it counts the requests per path.</summary>
sealed class LocalServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
	public readonly Dictionary<string, int> Hits = new Dictionary<string, int>();
	public readonly string Url;

	public LocalServer()
	{
		// Port 0 lets the system pick a free port. The probe is stopped so HttpListener can claim
		// the same number.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			// GetContext throws once Dispose stops the listener, which ends the thread.
			try { context = listener.GetContext(); } catch (Exception) { return; }
			string path = context.Request.Url.AbsolutePath.TrimStart('/');
			byte[] body;
			lock (Hits)
			{
				Hits[path] = Hits.TryGetValue(path, out int n) ? n + 1 : 1;
				Files.TryGetValue(path, out body);
			}
			context.Response.StatusCode = body == null ? 404 : 200;
			if (body != null)
				context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	public int HitsOf(string path) { lock (Hits) return Hits.TryGetValue(path, out int n) ? n : 0; }

	/// <summary>The first 24 bytes of a PNG of the given size: enough for its header.</summary>
	public static byte[] Png(int width, int height)
	{
		byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 0, 0, 0, 0, 0 };
		for (int i = 0; i < 4; i++)
		{
			// Writes width and height big-endian into bytes 16–19 and 20–23, so a width of 300
			// (0x12C) gives 0, 0, 1, 44.
			png[16 + i] = (byte)(width >> (24 - 8 * i));
			png[20 + i] = (byte)(height >> (24 - 8 * i));
		}
		return png;
	}

	public void Dispose() { listener.Stop(); listener.Close(); }
}

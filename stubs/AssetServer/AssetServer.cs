/*
 * Stand-in for the game's asset download server (own code, written from DLManager's requests).
 * It answers as an HTTP proxy on a loopback port, so a run points the address fixed in the code at
 * this machine with the http_proxy setting. A request for the list (…?platform=P) gets
 * {"files":[{"url":…,"size":…}]} for the files of folder P, each url under the asked host at
 * /assetdata/P/NAME; a request for such a url gets the file.
 * Start: dotnet run --project stubs/AssetServer [PORT [FOLDER]] (default 8642 and the files folder).
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public sealed class AssetServer : IDisposable
{
	private readonly TcpListener mListener;
	private readonly string mRoot;

	public int Port { get; private set; }

	private AssetServer(int iPort, string iRoot)
	{
		mRoot = iRoot;
		mListener = new TcpListener(IPAddress.Loopback, iPort);
		mListener.Start();
		Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
		Task.Run(acceptLoop);
	}

	/// <summary>Serves the folder on the loopback port (0 takes a free one).</summary>
	public static AssetServer Start(int iPort, string iRoot)
	{
		return new AssetServer(iPort, iRoot);
	}

	public static void Main(string[] iArgs)
	{
		int tPort = iArgs.Length > 0 ? int.Parse(iArgs[0]) : 8642;
		string tRoot = iArgs.Length > 1 ? iArgs[1] : Path.Combine(AppContext.BaseDirectory, "files");
		using (AssetServer tServer = Start(tPort, tRoot))
		{
			Console.WriteLine("Asset server on 127.0.0.1:" + tServer.Port + " serving " + tRoot);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	public void Dispose()
	{
		mListener.Stop();
	}

	private async Task acceptLoop()
	{
		while (true)
		{
			TcpClient tClient;
			try
			{
				tClient = await mListener.AcceptTcpClientAsync();
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
				return;
			}
			_ = Task.Run(() => serve(tClient));
		}
	}

	private void serve(TcpClient iClient)
	{
		using (iClient)
		using (NetworkStream tStream = iClient.GetStream())
		{
			StreamReader tReader = new StreamReader(tStream, Encoding.ASCII);
			string[] tRequest = (tReader.ReadLine() ?? string.Empty).Split(' ');
			string tHost = null;
			for (string tLine = tReader.ReadLine(); !string.IsNullOrEmpty(tLine); tLine = tReader.ReadLine())
			{
				if (tLine.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
				{
					tHost = tLine.Substring(5).Trim();
				}
			}
			if (tRequest.Length < 2)
			{
				return;
			}
			Uri tUri = tRequest[1].StartsWith("http://") ? new Uri(tRequest[1]) : new Uri("http://" + tHost + tRequest[1]);
			byte[] tBody = answer(tUri);
			string tHead = tBody == null
				? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
				: "HTTP/1.1 200 OK\r\nContent-Length: " + tBody.Length + "\r\nConnection: close\r\n\r\n";
			byte[] tHeadBytes = Encoding.ASCII.GetBytes(tHead);
			tStream.Write(tHeadBytes, 0, tHeadBytes.Length);
			if (tBody != null)
			{
				tStream.Write(tBody, 0, tBody.Length);
			}
		}
	}

	/// <summary>The list for ?platform=P, a file at /assetdata/P/NAME, or null.</summary>
	private byte[] answer(Uri iUri)
	{
		string tPlatform = WebUtility.UrlDecode(iUri.Query.TrimStart('?').Split('&')
			.Where(p => p.StartsWith("platform=")).Select(p => p.Substring(9)).FirstOrDefault() ?? string.Empty);
		if (tPlatform != string.Empty)
		{
			DirectoryInfo tFolder = new DirectoryInfo(Path.Combine(mRoot, Path.GetFileName(tPlatform)));
			FileInfo[] tFiles = tFolder.Exists ? tFolder.GetFiles().OrderBy(f => f.Name).ToArray() : new FileInfo[0];
			var tList = new
			{
				files = tFiles.Select(f => new { url = "http://" + iUri.Authority + "/assetdata/" + tFolder.Name + "/" + f.Name, size = f.Length }).ToArray(),
			};
			return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(tList));
		}
		string[] tParts = iUri.AbsolutePath.Split('/');
		if (tParts.Length == 4 && tParts[1] == "assetdata")
		{
			string tFile = Path.Combine(mRoot, Path.GetFileName(tParts[2]), Path.GetFileName(tParts[3]));
			return File.Exists(tFile) ? File.ReadAllBytes(tFile) : null;
		}
		return null;
	}
}

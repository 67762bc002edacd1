// Stand-in for the game's web server (https://gs.example) on the loopback address: promo codes and stats.
// A promo code that names one of the award types below gives that award; any other is refused. Stats are taken and counted.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class GameServerStandIn : IDisposable
{
	private static readonly string[] _awardTypes = { "base_pack1", "base_pack2", "base_pack3", "adv_pack1", "adv_pack2", "adv_pack3", "mega_pack1", "mega_pack2", "mega_pack3" };

	private readonly HttpListener _listener = new HttpListener();

	public readonly string url;
	public int statsReceived;

	public GameServerStandIn()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port;
		_listener.Prefixes.Add(url + "/");
		_listener.Start();
		Task.Run(serve);
	}

	private async Task serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await _listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			string answer = null;
			if (context.Request.Url.AbsolutePath == "/api/promo/send/")
			{
				string code = form["code"];
				answer = Array.IndexOf(_awardTypes, code) >= 0
					? "{\"complete\":true,\"awardType\":\"" + code + "\"}"
					: "{\"complete\":false,\"message\":\"Unknown promo code\"}";
			}
			else if (context.Request.Url.AbsolutePath == "/api/stats/send_stats/")
			{
				statsReceived++;
				answer = "{\"complete\":true}";
			}
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "Not found");
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		_listener.Close();
	}
}

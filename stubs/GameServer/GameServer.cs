// Stand-in for the game's server: a plain HTTP server on loopback that speaks the scripts' wire format
// (path = 3-digit key id + 3-digit request type, query = DES header + DES JSON; reply "KKKRRR?" +
// header + JSON, or a "905"+code+text body for an error), keeps its players in memory and answers
// each request type with the reply class the scripts parse, computed from the request and the player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

public partial class Player
{
	public int id;
	public string key, username, password, nickname = "", token;
	public int portrait, gold = 1000, diamond = 10, monthly, trys;
	public string map;
	public Dictionary<int, int> items = new Dictionary<int, int>();
}

public partial class GameServer : IDisposable
{
	/// <summary>Items a new player is given: the 11 kinds of the daoju table, 3 of each.</summary>
	public const int ItemKinds = 11;
	/// <summary>Levels on the map string sent at login: 2 = the current level, 1 = locked.</summary>
	public const int Levels = 198;

	public readonly Dictionary<int, Player> players = new Dictionary<int, Player>();
	public string notice = "欢迎来到游戏";
	public string Url { get; private set; }
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<int, Func<Player, JsonData, object>> handlers = new Dictionary<int, Func<Player, JsonData, object>>();
	readonly string desKey;
	int nextId = 10001;

	public GameServer(int port)
	{
		if (port == 0) { TcpListener probe = new TcpListener(IPAddress.Loopback, 0); probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop(); }
		Url = "http://127.0.0.1:" + port + "/";
		desKey = ((string)typeof(HttpWebResponseUtility).GetField("keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Substring(0, 8);
		Register();
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Dispose() { try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { } }

	/// <summary>Thrown by a handler to answer with the 905 error form.</summary>
	public class Refusal : Exception { public readonly string code; public Refusal(string code, string text) : base(text) { this.code = code; } }

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); } catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
		}
	}

	void Answer(HttpListenerContext ctx)
	{
		string reply;
		try { reply = Reply(ctx.Request.RawUrl.TrimStart('/')); }
		catch (Exception e) { Console.WriteLine("[server] " + e); reply = ""; ctx.Response.StatusCode = 400; }
		byte[] body = Encoding.UTF8.GetBytes(reply);
		ctx.Response.ContentType = "text/plain; charset=utf-8";
		ctx.Response.OutputStream.Write(body, 0, body.Length);
		ctx.Response.Close();
	}

	/// <summary>One request line in, one reply line out, in the scripts' wire format.</summary>
	public string Reply(string path)
	{
		int q = path.IndexOf('?');
		int keyId = int.Parse(path.Substring(0, 3)), type = int.Parse(path.Substring(3, 3));
		byte[] iv = DES.GetBytes(keyId - 1);
		string query = q < 0 ? "" : path.Substring(q + 1);
		string head = DES.DecryptDES(query.Substring(0, 12), desKey, iv);
		string json = DES.DecryptDES(query.Substring(12), desKey, iv);
		JsonData request = JsonMapper.ToObject(json);
		Player p = null;
		if (request.IsObject && ((System.Collections.IDictionary)request).Contains("id") && request["id"].IsInt) lock (players) players.TryGetValue((int)request["id"], out p);
		string token = head.Substring(0, 4), answer;
		Console.WriteLine("[server] request " + type + " " + json);
		try
		{
			Func<Player, JsonData, object> h;
			if (!handlers.TryGetValue(type, out h)) throw new Refusal("400", "未知请求");
			lock (players) answer = JsonMapper.ToJson(h(p, request));
			if (type == (int)JsonRequestType.JsonRequest_Login) token = players[(int)request["id"]].token;
		}
		catch (Refusal r) { answer = "905" + r.code + r.Message; }
		byte[] replyIv = HttpWebResponseUtility.GetBytes(keyId - 1);
		return path.Substring(0, 6) + "?" + Encrypt(token + "903", replyIv) + Encrypt(answer, replyIv);
	}

	string Encrypt(string text, byte[] iv)
	{
		using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
		using (ICryptoTransform t = des.CreateEncryptor(Encoding.UTF8.GetBytes(desKey), iv))
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	/// <summary>Adds or replaces the answer to one request type.</summary>
	public void Handle(JsonRequestType type, Func<Player, JsonData, object> handler) { handlers[(int)type] = handler; }

	static Player Need(Player p) { if (p == null) throw new Refusal("304", "玩家已离线"); return p; }

	stageInformation[] Items(Player p)
	{
		List<stageInformation> l = new List<stageInformation>();
		foreach (var kv in p.items) l.Add(new stageInformation { lx = kv.Key, sl = kv.Value });
		l.Add(new stageInformation { lx = 32, sl = p.gold });
		l.Add(new stageInformation { lx = 31, sl = p.diamond });
		return l.ToArray();
	}

	void Register()
	{
		Handle(JsonRequestType.JsonRequest_CheckUpdate, (p, r) => new JsonResponse_CheckUpdate { bb = (int)r["bb"], rdz = "", bdz = "" });
		Handle(JsonRequestType.JsonRequest_Test7, (p, r) => new JsonResponse_Test7 { tp = new[] { new tips { content = notice } } });
		Handle(JsonRequestType.JsonRequest_FirstLogin, (p, r) =>
		{
			Player n = new Player { id = nextId++, key = Guid.NewGuid().ToString("N").Substring(0, 8), map = "2" + new string('1', Levels - 1) };
			for (int i = 1; i <= ItemKinds; i++) n.items[i] = 3;
			players[n.id] = n;
			return new JsonResponse_FirstLogin { id = n.id, key = n.key };
		});
		Handle(JsonRequestType.JsonRequest_Login, (p, r) =>
		{
			string key = (string)r["key"];
			if ((int)r["lx"] == 1)
			{
				p = null;
				foreach (Player a in players.Values) if (a.username != null && a.username == (string)r["zh"] && a.password == key) p = a;
			}
			if (p == null || ((int)r["lx"] != 1 && p.key != key)) throw new Refusal("302", "账号或密码错误");
			r["id"] = p.id;
			p.token = new System.Random().Next(1000, 10000).ToString();
			List<serverTaskReward> djz = new List<serverTaskReward>();
			foreach (var kv in p.items) djz.Add(new serverTaskReward { item = kv.Key, number = kv.Value });
			return new JsonResponse_Login
			{
				id = p.id, nc = p.nickname, tx = p.portrait, jb = p.gold, zs = p.diamond, yk = p.monthly, xs = p.map, gkzt = "0", fwqgk = "",
				jl = new normalLoginReward[0], yjl = new cardUserLoginReward[0], fwqjl = new serverTaskReward[0], djz = djz.ToArray(), lt = (int)r["lx"]
			};
		});
		Handle(JsonRequestType.JsonRequest_Test3, (p, r) => new JsonResponse_Test3 { jl = new tips2[0] });
		Handle(JsonRequestType.JsonRequest_stageInformations, (p, r) => new JsonResponse_stageInformations { dj = Items(Need(p)), yk = p.monthly });
		RegisterAccount(); RegisterMap(); RegisterBattle(); RegisterPlay(); RegisterShop(); RegisterActivities(); RegisterProfile();
	}

	// The answers of each area, in a file of their own beside this one.
	partial void RegisterAccount();
	partial void RegisterMap();
	partial void RegisterBattle();
	partial void RegisterPlay();
	partial void RegisterShop();
	partial void RegisterActivities();
	partial void RegisterProfile();
}

// Stand-in for the game's HTTP server: the /game/bbSG/api/ endpoints SFNetBase calls, over plain HTTP GET on 127.0.0.1, each account kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class GameServer
{
	// errno values: 0 is success, which is all the client tests for
	const int NoAccount = 1, NotEnough = 2, NoEnergy = 3, BadRequest = 4, Owned = 5, MaxLevel = 6;
	// Hearts: 5 at most, one back every 120 s (as SFNetBase.CalculateHeart counts)
	const int MaxEnergy = 5, HeartSeconds = 120, MaxHeroLevel = 10;
	// A new pet's spirit: the shop table's starting "spirit"
	const int NewPetPower = 100;

	class Account
	{
		// A new account starts empty: the client's first-login path (SFNetBase.FirstTime) adds
		// its own gifts (280 diamonds, 30000 gold, hero 1) through buy calls.
		public int Gold, Diamond, Energy = MaxEnergy, Best, HeroInUse, PetInUse;
		public long EnergyFrom;
		public bool FirstLogin = true;
		public SortedDictionary<int, int> Heroes = new SortedDictionary<int, int>();	// generalId -> level
		public SortedDictionary<int, int[]> Pets = new SortedDictionary<int, int[]>();	// petId -> {experience, power}
		public SortedDictionary<int, int[]> Props = new SortedDictionary<int, int[]>();	// propId -> {type, generalId wearing it or 0}
	}

	class Refusal : Exception
	{
		public int Errno;
		public Refusal(int errno, string msg) : base(msg)
		{
			Errno = errno;
		}
	}

	readonly TcpListener listener;
	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	// changegeneralprop carries no key: it acts on the account that logged in last
	string lastKey;
	volatile bool running = true;
	public Action<string> Log;
	public int Port { get; private set; }

	GameServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
	}

	/// <summary>Listens on 127.0.0.1:port (0 picks a free port, see Port).</summary>
	public static GameServer Start(int port)
	{
		return new GameServer(port);
	}

	public void Stop()
	{
		running = false;
		listener.Stop();
	}

	void Accept()
	{
		while (running)
		{
			TcpClient c;
			try
			{
				c = listener.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => Serve(c));
		}
	}

	void Serve(TcpClient c)
	{
		using (c)
		{
			try
			{
				NetworkStream s = c.GetStream();
				s.ReadTimeout = 5000;
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				string[] line = (r.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(r.ReadLine()))
				{
				}
				int status = 200;
				string body;
				if (line.Length < 2 || line[0] != "GET")
				{
					status = 405;
					body = "{\"errno\":405}";
				}
				else
				{
					body = Handle(line[1], out status);
				}
				if (Log != null)
				{
					Log(line[0] + " " + (line.Length > 1 ? line[1] : "") + " -> " + body);
				}
				byte[] b = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Error") + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n";
				byte[] h = Encoding.ASCII.GetBytes(head);
				s.Write(h, 0, h.Length);
				s.Write(b, 0, b.Length);
				s.Flush();
			}
			catch (Exception)
			{
				// the client went away
			}
		}
	}

	string Handle(string target, out int status)
	{
		status = 200;
		int q = target.IndexOf('?');
		string path = q < 0 ? target : target.Substring(0, q);
		Dictionary<string, string> p = new Dictionary<string, string>();
		if (q >= 0)
		{
			foreach (string pair in target.Substring(q + 1).Split('&'))
			{
				int e = pair.IndexOf('=');
				if (pair.Length > 0)
				{
					p[Uri.UnescapeDataString(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : Uri.UnescapeDataString(pair.Substring(e + 1));
				}
			}
		}
		const string api = "/game/bbSG/api/";
		if (!path.StartsWith(api))
		{
			status = 404;
			return "{\"errno\":404}";
		}
		lock (accounts)
		{
			try
			{
				JsonData answer;
				switch (path.Substring(api.Length))
				{
				case "login": answer = Login(p); break;
				case "gameStart": answer = GameStart(p); break;
				case "changegeneralprop": answer = ChangeProp(p); break;
				case "gameend": answer = GameEnd(p); break;
				case "buy": answer = Buy(p); break;
				case "buydiamond": answer = BuyDiamond(p); break;
				case "generallevelup": answer = LevelUp(p); break;
				case "getfriendscore": return FriendScore(p).ToJson();
				case "addpetpower": answer = AddPetPower(p); break;
				default:
					status = 404;
					return "{\"errno\":404}";
				}
				JsonData ok = Obj();
				ok["errno"] = 0;
				ok["data"] = answer;
				return ok.ToJson();
			}
			catch (Refusal r)
			{
				JsonData no = Obj();
				no["errno"] = r.Errno;
				no["msg"] = r.Message;
				return no.ToJson();
			}
			catch (Exception e)
			{
				status = 500;
				JsonData no = Obj();
				no["errno"] = 500;
				no["msg"] = e.Message;
				return no.ToJson();
			}
		}
	}

	// login?key=&account=: makes the account on its first login; isFirstLogin is true that once
	JsonData Login(Dictionary<string, string> p)
	{
		string key = Str(p, "key");
		Need(key.Length > 0, BadRequest, "missing key");
		Account a;
		if (!accounts.TryGetValue(key, out a))
		{
			a = new Account();
			a.EnergyFrom = Now();
			accounts[key] = a;
		}
		lastKey = key;
		Refill(a);
		JsonData d = Obj();
		d["isFirstLogin"] = a.FirstLogin;
		a.FirstLogin = false;
		d["energy"] = a.Energy;
		d["gold"] = a.Gold;
		d["diamond"] = a.Diamond;
		d["historyHight"] = a.Best;
		JsonData pets = Arr();
		foreach (KeyValuePair<int, int[]> pet in a.Pets)
		{
			JsonData e = Obj();
			e["petId"] = pet.Key;
			e["experience"] = pet.Value[0];
			e["cur_power"] = pet.Value[1];
			e["isUsed"] = pet.Key == a.PetInUse ? 1 : 0;
			pets.Add(e);
		}
		d["pet"] = pets;
		JsonData heroes = Arr();
		foreach (KeyValuePair<int, int> hero in a.Heroes)
		{
			JsonData e = Obj();
			e["generalId"] = hero.Key;
			e["level"] = hero.Value;
			e["isUse"] = hero.Key == a.HeroInUse ? 1 : 0;
			heroes.Add(e);
		}
		d["general"] = heroes;
		JsonData props = Arr();
		foreach (KeyValuePair<int, int[]> prop in a.Props)
		{
			JsonData e = Obj();
			e["generalPropId"] = prop.Key;
			e["type"] = prop.Value[0];
			e["generalId"] = prop.Value[1];
			props.Add(e);
		}
		d["playerGeneral"] = props;
		return d;
	}

	// gameStart?key=&time=&curPower=1: spends curPower hearts
	JsonData GameStart(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		int cost = Int(p, "curPower");
		Need(cost >= 0, BadRequest, "bad curPower");
		Refill(a);
		Need(a.Energy >= cost, NoEnergy, "not enough energy");
		a.Energy -= cost;
		JsonData d = Obj();
		d["energy"] = a.Energy;
		return d;
	}

	// changegeneralprop?generalId=&curProp=&newProp=: the hero takes off curProp and puts on newProp (0: none)
	JsonData ChangeProp(Dictionary<string, string> p)
	{
		string key;
		Account a = p.TryGetValue("key", out key) ? Acc(p) : (lastKey != null ? accounts[lastKey] : null);
		Need(a != null, NoAccount, "no account logged in");
		int hero = Int(p, "generalId"), cur = Int(p, "curProp"), next = Int(p, "newProp");
		Need(a.Heroes.ContainsKey(hero), BadRequest, "hero not owned");
		Need(next == 0 || a.Props.ContainsKey(next), BadRequest, "prop not owned");
		int[] worn;
		if (a.Props.TryGetValue(cur, out worn) && worn[1] == hero)
		{
			worn[1] = 0;
		}
		if (next != 0)
		{
			a.Props[next][1] = hero;
		}
		JsonData d = Obj();
		d["generalId"] = hero;
		d["newProp"] = next;
		return d;
	}

	// gameend?key=&petId=&petExperience=&petPower=&propIds=&propCost=&time=&score=: keeps the best score and the pet's totals
	JsonData GameEnd(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		int score = Int(p, "score"), pet = Int(p, "petId");
		a.Best = Math.Max(a.Best, score);
		int[] v;
		if (pet != 0 && a.Pets.TryGetValue(pet, out v))
		{
			v[0] = Math.Max(0, Int(p, "petExperience"));
			v[1] = Math.Max(0, Int(p, "petPower"));
			a.PetInUse = pet;
		}
		JsonData d = Obj();
		d["historyHight"] = a.Best;
		return d;
	}

	// buy?type=&key=&payType=&surplus=&count=&goodsId=&generalPropType=: the client sends what it
	// has left of payType after paying (surplus); type gold sets the gold total to count.
	JsonData Buy(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		string type = Str(p, "type"), pay = Str(p, "payType");
		int surplus = Int(p, "surplus"), id = Int(p, "goodsId");
		Need(pay == "gold" || pay == "diamond", BadRequest, "bad payType");
		Need(surplus >= 0, NotEnough, "not enough " + pay);
		switch (type)
		{
		case "gold":
			int count = Int(p, "count");
			Need(count >= 0, BadRequest, "bad count");
			Pay(a, pay, surplus);
			a.Gold = count;
			break;
		case "general":
			Need(id > 0, BadRequest, "bad goodsId");
			Need(!a.Heroes.ContainsKey(id), Owned, "hero owned");
			Pay(a, pay, surplus);
			a.Heroes[id] = 0;
			if (a.HeroInUse == 0)
			{
				a.HeroInUse = id;
			}
			break;
		case "pet":
			Need(id > 0, BadRequest, "bad goodsId");
			Need(!a.Pets.ContainsKey(id), Owned, "pet owned");
			Pay(a, pay, surplus);
			a.Pets[id] = new int[] { 0, NewPetPower };
			break;
		case "generalProp":
			// generalPropType: 0 outfit, 1 armour, 2 weapon, 3 vehicle (as SetWhenLogin reads "type")
			int kind = Int(p, "generalPropType");
			Need(id > 0 && kind >= 0 && kind <= 3, BadRequest, "bad goodsId or generalPropType");
			Need(!a.Props.ContainsKey(id), Owned, "prop owned");
			Pay(a, pay, surplus);
			a.Props[id] = new int[] { kind, 0 };
			break;
		default:
			throw new Refusal(BadRequest, "bad type");
		}
		JsonData d = Obj();
		d["gold"] = a.Gold;
		d["diamond"] = a.Diamond;
		return d;
	}

	// buydiamond?key=&count=: count is the new diamond total
	JsonData BuyDiamond(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		int count = Int(p, "count");
		Need(count >= 0, BadRequest, "bad count");
		a.Diamond = count;
		JsonData d = Obj();
		d["diamond"] = a.Diamond;
		return d;
	}

	// generallevelup?key=&generalId=&cost=&type=gold|diamond: one level up (10 at most), paid here
	JsonData LevelUp(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		int hero = Int(p, "generalId"), cost = Int(p, "cost");
		string pay = Str(p, "type");
		Need(a.Heroes.ContainsKey(hero), BadRequest, "hero not owned");
		Need(cost >= 0 && (pay == "gold" || pay == "diamond"), BadRequest, "bad cost or type");
		Need(a.Heroes[hero] < MaxHeroLevel, MaxLevel, "hero at top level");
		int have = pay == "gold" ? a.Gold : a.Diamond;
		Need(have >= cost, NotEnough, "not enough " + pay);
		Pay(a, pay, have - cost);
		a.Heroes[hero]++;
		JsonData d = Obj();
		d["generalId"] = hero;
		d["level"] = a.Heroes[hero];
		d["gold"] = a.Gold;
		d["diamond"] = a.Diamond;
		return d;
	}

	// getfriendscore?friendList=id_id_...: {"0":"id,best",...,"errno":0} for the ids that have an
	// account; GetFriendScoreFormServer reads keys "0".."Count-2", so errno must be the only other key.
	JsonData FriendScore(Dictionary<string, string> p)
	{
		JsonData d = Obj();
		int n = 0;
		foreach (string id in Str(p, "friendList").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
		{
			Account a;
			if (accounts.TryGetValue(id, out a))
			{
				d[(n++).ToString()] = id + "," + a.Best;
			}
		}
		d["errno"] = 0;
		return d;
	}

	// addpetpower?key=&petId=&power=: power is the pet's new spirit total
	JsonData AddPetPower(Dictionary<string, string> p)
	{
		Account a = Acc(p);
		int pet = Int(p, "petId"), power = Int(p, "power");
		Need(a.Pets.ContainsKey(pet), BadRequest, "pet not owned");
		Need(power >= 0, BadRequest, "bad power");
		a.Pets[pet][1] = power;
		JsonData d = Obj();
		d["petId"] = pet;
		d["cur_power"] = power;
		return d;
	}

	// Hearts come back one per HeartSeconds while below MaxEnergy
	static void Refill(Account a)
	{
		long now = Now();
		if (a.Energy >= MaxEnergy)
		{
			a.EnergyFrom = now;
			return;
		}
		int gained = (int)((now - a.EnergyFrom) / HeartSeconds);
		a.Energy = Math.Min(MaxEnergy, a.Energy + gained);
		a.EnergyFrom = a.Energy >= MaxEnergy ? now : a.EnergyFrom + gained * HeartSeconds;
	}

	static void Pay(Account a, string pay, int left)
	{
		if (pay == "gold")
		{
			a.Gold = left;
		}
		else
		{
			a.Diamond = left;
		}
	}

	Account Acc(Dictionary<string, string> p)
	{
		Account a;
		Need(accounts.TryGetValue(Str(p, "key"), out a), NoAccount, "unknown key: log in first");
		return a;
	}

	static string Str(Dictionary<string, string> p, string name)
	{
		string v;
		Need(p.TryGetValue(name, out v), BadRequest, "missing " + name);
		return v;
	}

	static int Int(Dictionary<string, string> p, string name)
	{
		int v;
		Need(int.TryParse(Str(p, name), out v), BadRequest, "bad " + name);
		return v;
	}

	static void Need(bool ok, int errno, string msg)
	{
		if (!ok)
		{
			throw new Refusal(errno, msg);
		}
	}

	static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	static JsonData Obj()
	{
		JsonData d = new JsonData();
		d.SetJsonType(JsonType.Object);
		return d;
	}

	static JsonData Arr()
	{
		JsonData d = new JsonData();
		d.SetJsonType(JsonType.Array);
		return d;
	}
}

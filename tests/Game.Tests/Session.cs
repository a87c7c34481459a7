// Plays the game as a person does: each Play is one launch of the player, fed commands on its
// standard input, with its own PlayerPrefs file and Resources folder kept across launches, and
// the game server stand-in on a free loopback port that the address setting points at.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
	/// <summary>
	/// The device's account (stubs/ShareSDK/account.json) and its sign-in.
	/// </summary>
	public const string Me = "50123001";
	public static readonly string[] SignIn = { "tap SignInWeibo", "wait 2" };
	public GameServer Server { get; private set; }
	readonly System.Text.StringBuilder log = new System.Text.StringBuilder();
	readonly string dir;

	public Session(bool withServer = true)
	{
		dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string res = Path.Combine(dir, "Resources");
		Directory.CreateDirectory(res);
		foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")))
		{
			File.Copy(f, Path.Combine(res, Path.GetFileName(f)));
		}
		Server = GameServer.Start(0);
		Server.Log = l => { lock (log) { log.AppendLine(l); } };
		File.WriteAllText(Path.Combine(res, "ServerAddress.txt"), "http://127.0.0.1:" + Server.Port);
		if (!withServer)
		{
			Server.Stop();
		}
	}

	/// <summary>
	/// The launches' Resources folder and PlayerPrefs file.
	/// </summary>
	public string Resources
	{
		get { return Path.Combine(dir, "Resources"); }
	}

	public string Prefs
	{
		get { return Path.Combine(dir, "PlayerPrefs.json"); }
	}

	/// <summary>
	/// Every request the server answered so far, with its answer.
	/// </summary>
	public string Requests
	{
		get { lock (log) { return log.ToString(); } }
	}

	/// <summary>
	/// One launch of the game; returns what it printed. The command "server up" is the harness's:
	/// once the launch has played the commands before it, the stopped server comes back.
	/// </summary>
	public string Play(params string[] commands)
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
			WorkingDirectory = dir,
		};
		psi.Environment["GAME_PREFS"] = Prefs;
		psi.Environment["GAME_RESOURCES"] = Resources;
		using (Process p = Process.Start(psi))
		{
			System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
			int up = Array.IndexOf(commands, "server up");
			string before = "";
			if (up >= 0)
			{
				for (int i = 0; i < up; i++)
				{
					p.StandardInput.WriteLine(commands[i]);
				}
				p.StandardInput.WriteLine("scene");
				p.StandardInput.Flush();
				for (string l = p.StandardOutput.ReadLine(); l != null; l = l.StartsWith("scene ") ? null : p.StandardOutput.ReadLine())
				{
					before += l + "\n";
				}
				Action<string> logTo = Server.Log;
				Server = GameServer.Start(Server.Port);
				Server.Log = logTo;
			}
			System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
			for (int i = up + 1; i < commands.Length; i++)
			{
				p.StandardInput.WriteLine(commands[i]);
			}
			p.StandardInput.Close();
			if (!p.WaitForExit(120000))
			{
				p.Kill();
				throw new TimeoutException("the player did not end");
			}
			return before + output.Result + err.Result;
		}
	}

	/// <summary>
	/// A guest at the Menu: the session's first guest launch seeds the device and ends in
	/// training; then one launch logs in again and plays the commands.
	/// </summary>
	public string Guest(params string[] commands)
	{
		if (!File.Exists(Prefs) || !File.ReadAllText(Prefs).Contains("\"FirstTime\""))
		{
			Play("tap Guest", "tap Guest/Tip", "wait 1");
		}
		return Play(Then(new[] { "tap Guest", "wait 1" }, commands));
	}

	/// <summary>
	/// The account at the Menu: its first sign-in (once a server) makes it and ends in the
	/// cartoon; then one launch signs in again and plays the commands.
	/// </summary>
	public string Account(params string[] commands)
	{
		if (!Requests.Contains("login?key=" + Me + "&"))
		{
			Play(SignIn);
		}
		return Play(Then(SignIn, commands));
	}

	/// <summary>
	/// Changes an account's side on the server as the game's own call would (e.g. a run's end).
	/// </summary>
	public static void Api(GameServer server, string call, string key = Me)
	{
		using (HttpClient http = new HttpClient())
		{
			Assert.Contains("\"errno\":0", http.GetStringAsync("http://127.0.0.1:" + server.Port + "/game/bbSG/api/" + call + "&key=" + key).Result);
		}
	}

	public void Api(string call, string key = Me)
	{
		Api(Server, call, key);
	}

	/// <summary>
	/// Repeats a few commands n times.
	/// </summary>
	public static System.Collections.Generic.IEnumerable<string> Times(int n, params string[] commands)
	{
		return System.Linq.Enumerable.SelectMany(System.Linq.Enumerable.Repeat(commands, n), c => c);
	}

	public static string[] Then(string[] first, params string[] more)
	{
		string[] all = new string[first.Length + more.Length];
		first.CopyTo(all, 0);
		more.CopyTo(all, first.Length);
		return all;
	}

	public void Dispose()
	{
		Server.Stop();
		try
		{
			Directory.Delete(dir, true);
		}
		catch (IOException)
		{
		}
	}
}

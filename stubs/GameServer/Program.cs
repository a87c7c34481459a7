// Stand-in for the game's HTTP server: the console program (port from the first argument, default 8008), running until stdin closes or Ctrl+C.
using System;
using System.Threading;

static class GameServerProgram
{
	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8008;
		GameServer server = GameServer.Start(port);
		server.Log = Console.WriteLine;
		ManualResetEvent done = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) =>
		{
			e.Cancel = true;
			done.Set();
		};
		Console.WriteLine("listening on http://127.0.0.1:" + server.Port);
		new Thread(() =>
		{
			while (Console.In.ReadLine() != null)
			{
			}
			done.Set();
		}) { IsBackground = true }.Start();
		done.WaitOne();
		server.Stop();
	}
}

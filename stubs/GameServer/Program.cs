// Stand-in for the game's server, run as a program: `GameServer.exe PORT` serves on 127.0.0.1:PORT until killed.
using System;
using System.Threading;

static class Program
{
	static void Main(string[] args)
	{
		GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 0);
		Console.WriteLine("[server] listening on " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}
}

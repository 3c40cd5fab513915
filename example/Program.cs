// The host's entry point: what Unity's player does when the game starts. Options: --data DIR (saves; default
// ./ShipBreakerData), --seed N (repeatable chance). Commands come on standard input, one a line.
using System;

namespace ShipBreakerHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = "ShipBreakerData";
			int? seed = null;
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--data") data = args[++i];
				else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			}
			Host host = new Host(Console.Out);
			host.Start(data, seed);
			string line;
			while (!host.quit && (line = Console.ReadLine()) != null) host.Do(line);
			if (!host.quit) host.Do("quit");
			return 0;
		}
	}
}

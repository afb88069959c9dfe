using System;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// The start: dotnet run --project play -- [--offline] [--lang Korean|English] [--data DIR] [--seed N]
	/// then one command a line on standard input (see Game.Help).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool offline = false;
			SystemLanguage language = SystemLanguage.English;
			string data = ".";
			int seed = Environment.TickCount;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--offline": offline = true; break;
					case "--lang": language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
					case "--data": data = args[++i]; break;
					case "--seed": seed = int.Parse(args[++i]); break;
					default:
						Console.WriteLine("usage: play [--offline] [--lang Korean|English] [--data DIR] [--seed N]\n" + Game.Help);
						return 2;
				}
			}
			Game.Start(offline, language, data, seed);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string shown = Game.Run(line);
				if (shown == null) break;
				if (shown.Length > 0) Console.WriteLine(shown.TrimEnd('\n', '\r'));
			}
			return Host.exceptions == 0 ? 0 : 1;
		}
	}
}

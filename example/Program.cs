using System;

// `dotnet run --project example [-- SEED]`: builds scene "init" and reads one command a line.
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));
		var host = new Host();
		host.Start();
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null) host.Command(line);
		return 0;
	}
}

// Starts the game at a build index (default 0, the title); each line of standard input is one frame.
using System;

Host host = new Host(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while ((line = Console.ReadLine()) != null)
{
	foreach (string output in host.Frame(line))
	{
		Console.WriteLine(output);
	}
}

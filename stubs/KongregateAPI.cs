// Stand-in for the Kongregate statistics service that GameOver.cs submits to: it records each
// submitted value under its statistic's name and prints one line that names both.
using System;
using System.Collections.Generic;

public static class KongregateAPI
{
	public static readonly Dictionary<string, int> submitted = new Dictionary<string, int>();

	public static void SubmitData(string statName, int value)
	{
		submitted[statName] = value;
		Console.WriteLine("Kongregate: " + statName + " = " + value);
	}
}

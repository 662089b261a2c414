/*
 * Starts the scene named by the first argument (zastavka by default), then runs each input line as
 * a command.
 */
using System;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		Host.Start(args.Length > 0 ? args[0] : "zastavka");
		Console.Write(Host.Output());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Host.Run(line));
	}
}

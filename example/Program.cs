using System;

// The start: the host loads the menu, then plays the commands typed on standard input until its end or "quit".
public static class Program {
	public static void Main () {
		Host.Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") Host.Do (line);
	}
}

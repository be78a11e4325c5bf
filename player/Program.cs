using System;

/// <summary>
/// The player: starts the game at Splash and reads commands from standard input, one a line,
/// until the input ends, `quit`, or the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Session session = new Session ();
		Console.Write (session.Started);
		string line;
		while (!session.Quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Console.Write (session.Run (line));
		}
	}
}

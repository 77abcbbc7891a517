// The start: does the Unity player's part. It builds the scenes, loads BootScene and turns each input
// line into a click, then prints what a player would see and hear.
using System;
using System.IO;

public static class Program {
	public static void Main( string[] args ) {
		TextReader input = args.Length > 0 ? new StreamReader( args[0] ) : Console.In;
		Player player = new Player( Console.Out );
		player.Boot();
		string line;
		while ( ( line = input.ReadLine() ) != null && !UnityEngine.Host.QuitRequested ) {
			player.Do( line );
		}
	}
}

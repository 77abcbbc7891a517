// Test helper: plays through the example's builders on a fresh save folder and keeps what was printed.
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

public class Game {
	public readonly StringWriter Output = new StringWriter();
	public readonly Player Player;
	public readonly string SaveDir;

	public Game( string saveDir = null ) {
		SaveDir = saveDir ?? Directory.CreateTempSubdirectory( "game" ).FullName;
		Application.persistentDataPath = SaveDir;
		AliLanguage.g_lang = AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_ENGLISH;
		GlobalData.ResetSaveData();
		GlobalData.SetFps( 0 );
		Player = new Player( Output );
		Player.Boot();
	}

	// Plays the lines and returns what they printed.
	public string Do( params string[] lines ) {
		int start = Output.GetStringBuilder().Length;
		foreach ( string line in lines ) {
			Player.Do( line );
		}
		return Output.ToString().Substring( start );
	}

	// A new game past the opening script, in room 2.
	public static Game NewGame() {
		Game game = new Game();
		game.Do( "TitleScene ButtonClick 0", "wait 2", "GameMainScene OnScriptSkip", "wait 10" );
		return game;
	}

	public static T Find<T>( string name ) where T : class {
		return GameObject.Find( name ).GetComponent<T>();
	}
}

// The whole game through the example's builders: playthrough.txt from a new game to the ending, with a
// restart in the middle, then the eleven cards after the clear.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using FLAG = GlobalData.FLAG_ID;

public class PlayThroughTests {
	[Fact]
	public void PlaysToTheEndingThenCollectsTheElevenCards() {
		string[] lines = File.ReadAllLines( Path.Combine( AppContext.BaseDirectory, "playthrough.txt" ) );
		int restart = Array.FindIndex( lines, l => l.StartsWith( "# restart" ) );
		int ending = Array.FindIndex( lines, l => l.StartsWith( "# the ending" ) );
		Game game = new Game();
		Assert.Contains( "BG016/qImage1 (90°)", game.Do( lines.Take( restart ).ToArray() ) );	// a tile's turn
		Assert.DoesNotContain( "error:", game.Output.ToString() );

		// A new start on the same save continues in room 44 with the remote and the handle.
		game = new Game( game.SaveDir );
		string shown = game.Do( "TitleScene ButtonClick 1", "wait 2" );
		Assert.Contains( "room 44", shown );
		Assert.Contains( "item012, item014", shown );

		shown = game.Do( lines[restart..ending] );
		Assert.Contains( "I escaped the locked room!", shown );	// script 5
		Assert.True( GlobalData.IsFlag( FLAG.FLAG_ID_CLEAR ) );
		Assert.Equal( "TitleScene", Host.SceneName );

		shown = game.Do( lines[ending..] );
		Assert.Contains( "All eleven cards are found!", shown );	// script 7
		Assert.Contains( "Memo | 11", shown );
		Assert.True( GlobalData.IsFlag( FLAG.FLAG_ID_SCRIPT_SP_002 ) );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}
}

/*
 * xUnit checks of booting and saving through the Game harness. Each test builds a Game, which
 * reaches the title scene, drives scene methods with text commands through Do, and reads the
 * printed output. Saves go to game.SaveDir, so a second Game on that folder acts as a restart.
 * GlobalData is static, so tests can set flags and the room directly and the scenes see them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests {
	[Fact]
	public void BootsToTheTitleAndStartsANewGame() {
		Game game = new Game();
		Assert.Equal( "TitleScene", UnityEngine.Host.SceneName );
		Assert.Contains( "texts: New Game | Continue | Feedback | Credits", game.Output.ToString() );
		string shown = game.Do( "TitleScene ButtonClick 0", "wait 3", "GameMainScene ChangeBG 3" );
		Assert.Contains( "scene: GameMainScene  room 3", shown );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void ContinueRestoresTheSavedRoomFlagsAndFrameRate() {
		Game game = new Game();
		// Picks menu fps index 1, starts a new game, skips the script, waits, closes the info
		// window, then goes to room 59 and clicks in it, so that a save is written.
		game.Do( "TitleScene MenuButtonClick", "Menu OnFpsClick 1", "Menu OnCloseClick", "TitleScene ButtonClick 0", "wait 2",
			"GameMainScene OnScriptSkip", "wait 10", "Menu OnCloseClick", "GameMainScene ChangeBG 59", "BG059 OnClick" );
		// Cleared so the check below shows that Continue itself sets vSyncCount 2 from the saved
		// fps index.
		QualitySettings.vSyncCount = 0;
		string shown = new Game( game.SaveDir ).Do( "TitleScene ButtonClick 1" );
		Assert.Contains( "scene: GameMainScene  room 59", shown );
		Assert.Contains( "BG059/switch", shown );
		Assert.Equal( 2, QualitySettings.vSyncCount );
	}

	[Fact]
	public void ABrokenSaveStillReachesTheTitle() {
		Game game = new Game();
		// Three bytes fail SaveDataFromByte's length check, and booting must still reach the
		// title.
		File.WriteAllBytes( Path.Combine( game.SaveDir, "save.bin" ), new byte[] { 1, 2, 3 } );
		new Game( game.SaveDir );
		Assert.Equal( "TitleScene", UnityEngine.Host.SceneName );
	}

	[Fact]
	public void NewGameOnASaveAsksBeforeResetting() {
		Game game = new Game();
		// Setting a flag and a room directly makes the title see a game in progress, so New Game
		// asks first. Button 1 backs out to the title; button 0 resets to room 2 and clears the
		// flag.
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001 );
		GlobalData.SetBgNo( 59 );
		string shown = game.Do( "TitleScene ButtonClick 0" );
		Assert.Contains( GlobalData.GetStringData( "ST_TITLE008" ).Replace( "\n", " " ), shown );
		Assert.Contains( "scene: TitleScene", game.Do( "PurposeWindow OnButtonClick 1", "wait 1" ) );
		shown = game.Do( "TitleScene ButtonClick 0", "PurposeWindow OnButtonClick 0" );
		Assert.Contains( "scene: GameMainScene  room 2", shown );
		Assert.False( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001 ) );
	}

	[Fact]
	public void TitleOpensTheForm() {
		Game game = new Game();
		Assert.Contains( "open: https://docs.google.com/forms/", game.Do( "TitleScene OnFormClick" ) );
	}

	[Fact]
	public void TheCreditsOpenALinkAndGoBack() {
		Game game = new Game();
		Assert.Contains( "scene: CreditScene", game.Do( "TitleScene ButtonClick 2" ) );
		// リンクの値は宣言の順ではない
		Assert.Contains( "open: https://example.com/YOUR_ILLUSTRAIN_URL", game.Do( "CreditScene OnLinkClick " + (int)CREDIT_LINK_ID.CREDIT_LINK_ILLUSTRAIN_ID ) );
		Assert.Contains( "scene: TitleScene", game.Do( "CreditScene OnBackClick" ) );
	}

	[Fact]
	public void SaveDataRefusesBadBytes() {
		byte[] good = new SaveData().SaveDataToByte();
		Assert.NotNull( SaveData.SaveDataFromByte( good ) );
		Assert.Null( SaveData.SaveDataFromByte( new byte[good.Length - 1] ) );
		Assert.Null( SaveData.SaveDataFromByte( new byte[good.Length + 1] ) );
		// Each case breaks one rule: a flag byte of 2, a background of 0 or 71 (outside 1 to 70),
		// and an fps byte of 2.
		foreach ( (int at, byte value) in new[] { ( 0, (byte)2 ), ( good.Length - 2, (byte)0 ), ( good.Length - 2, (byte)71 ), ( good.Length - 1, (byte)2 ) } ) {
			byte[] bad = (byte[])good.Clone();
			bad[at] = value;
			Assert.Null( SaveData.SaveDataFromByte( bad ) );
		}
	}

	[Fact]
	public void ResetStartsANewGameButKeepsTheFrameRate() {
		// Works on the static GlobalData with no Game: ResetSaveData clears the flags, puts the
		// room back to 2 and keeps the fps.
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_CLEAR );
		GlobalData.SetBgNo( 59 );
		GlobalData.SetFps( 1 );
		GlobalData.ResetSaveData();
		Assert.False( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_CLEAR ) );
		Assert.Equal( 2, GlobalData.GetBgNo() );
		Assert.Equal( 1, GlobalData.GetFps() );
	}
}

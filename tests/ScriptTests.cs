// Story scripts 1-7 through AliScript, as GameMainScene plays them.
using UnityEngine;
using Xunit;

public class ScriptTests {
	static string Message() {
		// Reads the text of the message on screen. An empty string means no message is shown.
		return Game.Find<AliScript>( "AliScript" ).m_messageText.text;
	}

	// Lets time pass in small steps until a message is shown; returns what was printed meanwhile.
	static string UntilMessage( Game game ) {
		// Takes at most 100 steps of 0.05 s, about 5 s in all, and stops early once a message
		// appears. The assert fails the test if none ever does.
		string shown = "";
		for ( int i = 0; i < 100 && Message() == ""; i++ ) {
			shown += game.Do( "wait 0.05" );
		}
		Assert.NotEqual( "", Message() );
		return shown;
	}

	// A save after the clear, continued from the title.
	static Game AfterTheClear( bool scriptSeen ) {
		Game game = new Game();
		// These flags go in before the continue, so the game scene starts in the state after the
		// clear. scriptSeen decides whether script 6 already counts as shown.
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001 );
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_CLEAR );
		if ( scriptSeen ) {
			GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001 );
		}
		game.Do( "TitleScene ButtonClick 1", "wait 2" );
		return game;
	}

	[Fact]
	public void TheOpeningShowsOneMessagePerTouchThenHowToPlay() {
		Game game = new Game();
		// The music is stopped first, so any bgm_title line printed by the new game must come from
		// starting the track again.
		Game.Find<MainSceneClass>( "MainSceneCamera" ).BGMStop();
		Assert.Contains( "sound: bgm_title", game.Do( "TitleScene ButtonClick 0", "wait 2" ) );
		Assert.Equal( "...Where am I? I woke up on a cold floor.", Message() );
		// Each TouchFunc moves the script on by one message.
		Assert.Contains( "texts: The door is locked from the outside.", game.Do( "AliScript TouchFunc" ) );
		Assert.Contains( "texts: I have to find a way out of here.", game.Do( "AliScript TouchFunc" ) );
		// The third touch ends the script. It plays the page sound, opens the how-to-play window
		// and sets the script's flag.
		string shown = game.Do( "AliScript TouchFunc" );
		Assert.Contains( "sound: se_page", shown );
		Assert.Contains( "Menu/infoWindow", shown );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_001 ) );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void InJapaneseTheScriptJumpsToTheJapaneseBlock() {
		Game game = new Game();
		// The language is switched after the constructor sets English and before the opening
		// starts, so the script picks the Japanese block.
		AliLanguage.g_lang = AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_JAPANESE;
		game.Do( "TitleScene ButtonClick 0", "wait 2" );
		Assert.Equal( "……ここはどこ？ 冷たい床の上で目が覚めた。", Message() );
	}

	[Fact]
	public void Room33BringsTheSecondCharacterToTheFrontAndWaitsForItsAnimation() {
		Game game = Game.NewGame();
		AllatroChara chara2 = Game.Find<AllatroChara>( "Chara2" );
		string shown = game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 33" );
		Assert.Contains( "Chara2/image", shown );
		Assert.Equal( "", Message() );	// アニメの間は待つ
		// One second lets the character's animation finish, and then the first message appears.
		Assert.Contains( "texts: Hello? Is someone there?", game.Do( "wait 1" ) );
		game.Do( "AliScript TouchFunc", "AliScript TouchFunc" );
		// After the last touch the character's image fades back to zero alpha.
		Assert.Equal( 0.0f, chara2.m_image.color.a );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_002 ) );
	}

	[Fact]
	public void Room63ShowsItsBackgroundAnimatedAndPlaysTheWater() {
		Game game = Game.NewGame();
		string shown = game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 63" );
		Assert.Contains( "sound: se_water", shown );
		Assert.Contains( "GameMainScene/scriptBg1", shown );
		// A normalizedTime above 0 shows that the background animator has advanced.
		Assert.True( Game.Find<GameMainScene>( "GameMainScene" ).m_bg101Anim.GetCurrentAnimatorStateInfo( 0 ).normalizedTime > 0 );
		Assert.Equal( "Water is running somewhere behind the wall.", Message() );
		shown = game.Do( "AliScript TouchFunc", "AliScript TouchFunc" );
		// Only the last pictures line is checked, because earlier frames in the same output still
		// list scriptBg1.
		Assert.DoesNotContain( "GameMainScene/scriptBg1", shown.Substring( shown.LastIndexOf( "pictures:" ) ) );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_003 ) );
	}

	// Script 4: the mask check repeats until the mask animation ends, then the balloon sounds 300 ms late.
	[Fact]
	public void TheBG057DoorPlaysScript4AfterTheMaskWithADelayedSound() {
		Game game = Game.NewGame();
		// With the room 56 item set, entering room 57 starts script 4.
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_BG056_SET_ITEM );
		// The room change and the polling are joined, so the mask check covers everything printed
		// up to the first message.
		string shown = game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 57" ) + UntilMessage( game );
		Assert.Contains( "GameMainScene/scriptMask", shown );
		Assert.DoesNotContain( "se_balloon", shown );
		Assert.Equal( "The door opened at last!", Message() );
		// Waiting 0.4 s goes past the 300 ms delay on the balloon sound.
		shown = game.Do( "wait 0.4" );
		Assert.Contains( "sound: se_balloon", shown );
		Assert.DoesNotContain( "GameMainScene/scriptMask", shown );
		game.Do( "AliScript TouchFunc", "AliScript TouchFunc" );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_004 ) );
	}

	[Fact]
	public void TheBG051DoorPlaysTheEndingWhichClearsSavesAndGoesToTheTitle() {
		Game game = Game.NewGame();
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_BG052_OPEN );
		game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 51", "BG051 DoorClick" );
		UntilMessage( game );
		Assert.Equal( "The key turned, and the last door swung open.", Message() );
		game.Do( "AliScript TouchFunc" );
		// The first touch of the ending stops the music.
		Assert.False( Game.Find<MainSceneClass>( "MainSceneCamera" ).IsBGMPlay() );
		game.Do( "AliScript TouchFunc", "AliScript TouchFunc", "wait 3" );
		Assert.Equal( "TitleScene", Host.SceneName );
		// A new Game on the same folder reloads GlobalData, so CLEAR being true shows that the
		// ending saved it.
		new Game( game.SaveDir );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_CLEAR ) );
	}

	[Fact]
	public void AfterTheClearScript6AsksForAReviewAndYesOpensTheStore() {
		Game game = AfterTheClear( false );
		Assert.Equal( "Welcome back. Cards are still hidden around the rooms.", Message() );
		string shown = game.Do( "AliScript TouchFunc", "AliScript TouchFunc" );
		Assert.Contains( "PurposeWindow/yesButton", shown );
		// Only the start of the opened store address is checked.
		Assert.Contains( "open: https://play.google.com/store/apps/details?id=", game.Do( "PurposeWindow OnButtonClick 0" ) );
		game.Do( "AliScript TouchFunc" );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001 ) );
	}

	[Fact]
	public void OnceScript6IsSeenTheStoreReviewBranchSkipsThePrompt() {
		Game game = AfterTheClear( true );
		// StartScript 6 replays the script directly, and the flag already set skips the prompt.
		string shown = game.Do( "GameMainScene StartScript 6", "wait 1", "AliScript TouchFunc" );
		Assert.Equal( "Can you find all eleven cards?", Message() );
		Assert.DoesNotContain( "PurposeWindow/yesButton", shown );
	}

	[Fact]
	public void SkipPagesOnItsOwnButWaitsWhileTheReviewPromptIsOpen() {
		Game game = AfterTheClear( false );
		// Three seconds of skipping stop at the message shown with the review prompt. Answering
		// with button 1 lets the script finish.
		game.Do( "GameMainScene OnScriptSkip", "wait 3" );
		Assert.Equal( "Can you find all eleven cards?", Message() );
		game.Do( "PurposeWindow OnButtonClick 1" );
		Assert.Equal( "", Message() );
		Assert.True( GlobalData.IsFlag( GlobalData.FLAG_ID.FLAG_ID_SCRIPT_SP_001 ) );
	}
}

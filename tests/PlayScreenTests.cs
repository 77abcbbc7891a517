// The play screen: rooms, inventory, close-ups, menu, walkthrough, hint and memo pad.
using UnityEngine;
using Xunit;
using ITEM = GameMainScene.ITEM_ID;
using FLAG = GlobalData.FLAG_ID;

/// <summary>
/// Each test drives handlers by name through Game.Do and then checks the printed log, the live
/// objects or GlobalData. GlobalData is shared state, which is why Game turns off parallel test
/// runs.
/// </summary>
public class PlayScreenTests {
	// Sets the flags, then leaves for the title and continues: the game scene starts on them.
	static Game Continue( Game game, params FLAG[] flags ) {
		foreach ( FLAG flag in flags ) {
			GlobalData.SetFlag( flag );
		}
		// The waits give the fade to the title and the continued scene load time to finish before
		// the next step runs.
		game.Do( "GameMainScene MenuButtonClick", "Menu OnTitleClick", "wait 2", "TitleScene ButtonClick 1", "wait 3" );
		return game;
	}

	/// <summary>
	/// Looks up the component again on each call, so it always finds the window of the scene that
	/// is loaded now.
	/// </summary>
	static DetailWindow Detail() {
		return Game.Find<DetailWindow>( "DetailWindow" );
	}

	[Fact]
	public void ArrowsWalkTheFirstRingAndBackFollowsTheLinkSavingTheRoom() {
		Game game = Game.NewGame();
		// An argument of false turns left. From room 2, the four presses visit 3, 18, 23 and then
		// 2 again, a ring of four rooms.
		string shown = game.Do( "GameMainScene OnLRButtonClick false", "GameMainScene OnLRButtonClick false",
			"GameMainScene OnLRButtonClick false", "GameMainScene OnLRButtonClick false" );
		// In .NET regular expressions "." does not match a newline, so (.|\n)* spans the printed
		// lines between stops. The trailing "room 2\n" pins the last stop.
		Assert.Matches( "room 3(.|\n)*room 18(.|\n)*room 23(.|\n)*room 2\n", shown );
		// An argument of true turns the other way, so one press from room 2 reaches 23.
		game.Do( "GameMainScene OnLRButtonClick true" );
		Assert.Equal( 23, GlobalData.GetBgNo() );
		Assert.Null( GameObject.Find( "backButton" ) );	// 23 has no back link
		// Room 5's back link leads to room 3. GetBgNo then reads 3, which shows the room was
		// stored in the save data.
		game.Do( "GameMainScene ChangeBG 5", "GameMainScene OnBackButtonClick" );
		Assert.Equal( 3, GlobalData.GetBgNo() );
		Assert.Null( GameObject.Find( "backButton" ) );
		// Handlers print "error:" lines when they fail, so checking the whole Output covers every
		// step of the test.
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void Room17DrawerAfterRoom16PuzzleGivesAirPart2AndShowsItsCloseUp() {
		Game game = Game.NewGame();
		// Before the room 16 puzzle is solved, spot 1 in room 17 leads to room 16.
		game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 17", "BG017 OnClick 1" );
		Assert.Equal( 16, GlobalData.GetBgNo() );
		// These three taps solve room 16's puzzle. The one-second wait lets it return to room 17,
		// whose left drawer then prints as BG017/left.
		string shown = game.Do( "BG016 OnClick 1", "BG016 OnClick 2", "BG016 OnClick 2", "wait 1" );
		Assert.Contains( "room 17", shown );
		Assert.Contains( "BG017/left,", shown );
		shown = game.Do( "BG017 OnClick 1" );
		Assert.Contains( "item006, item006", shown );	// close-up and slot 0
		// The info text comes from GlobalData's string table, so the check follows whichever
		// language is set.
		Assert.Contains( GlobalData.GetStringData( "ST_INFO_006" ), shown );
		// GetItemId returns an int, so the enum is cast to compare with it.
		Assert.Equal( (int)ITEM.ITEM_ID_AIR_PARTS2, Detail().GetItemId() );
		Assert.True( Detail().IsOpen() );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void Room66DigitsPastSevenTurnIntoLettersOnceTheClearFlagIsSet() {
		Game game = Game.NewGame();
		game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 66" );
		for ( int i = 0; i < 9; i++ ) {
			game.Do( "BG066 OnClick 0" );
		}
		// The flag is set straight into GlobalData with no redraw. Going to room 14 and back makes
		// room 66 draw again under it.
		GlobalData.SetFlag( FLAG.FLAG_ID_CLEAR );
		string shown = game.Do( "GameMainScene ChangeBG 14", "GameMainScene ChangeBG 66", "BG066 OnClick 0" );
		// After the nine taps the first dial shows B and one more tap shows C. The untouched dials
		// show A.
		Assert.Contains( "texts: B | A | A | A", shown );
		Assert.Contains( "texts: C | A | A | A", shown );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void HeldItemsAreRebuiltAndTappingTheSelectedSlotOpensItsCloseUpWhichCloses() {
		Game game = Continue( Game.NewGame(), FLAG.FLAG_ID_BG014_UP_ITEM, FLAG.FLAG_ID_BG018_LEFT_ITEM );
		Assert.Contains( "item008, item001", game.Do( "wait 0" ) );	// BOOK, KEY1
		// The first tap only selects KEY1. The second tap on the already selected slot opens its
		// close-up.
		game.Do( "ItemList OnSlotClick 1" );
		Assert.Equal( ITEM.ITEM_ID_KEY1, Game.Find<GameMainScene>( "GameMainScene" ).GetSelectItem() );
		Assert.False( Detail().IsDraw() );
		game.Do( "ItemList OnSlotClick 1" );
		Assert.Equal( (int)ITEM.ITEM_ID_KEY1, Detail().GetItemId() );
		Assert.True( Detail().IsOpen() );
		// Closing the close-up plays se_cancel and hides the window.
		Assert.Contains( "sound: se_cancel", game.Do( "GameMainScene CloseDetailWindow" ) );
		Assert.False( Detail().IsDraw() );
	}

	[Fact]
	public void TappingOneAirPartWithTheOtherSelectedGivesAirAndSavesIt() {
		Game game = Continue( Game.NewGame(), FLAG.FLAG_ID_BG018_RIGHT_ITEM, FLAG.FLAG_ID_BG017_LEFT_ITEM );
		// Two taps on slot 0 open part 1's close-up. The tap on slot 1 then selects part 2 while
		// that close-up stays open.
		game.Do( "ItemList OnSlotClick 0", "ItemList OnSlotClick 0", "ItemList OnSlotClick 1" );
		string shown = game.Do( "DetailWindow OnPictureClick" );
		Assert.Contains( "pictures: DetailWindow/window, item007, item007,", shown );	// its close-up and the list
		// Neither part is left in the list once they are combined.
		Assert.DoesNotContain( "item005", shown );
		Assert.DoesNotContain( "item006", shown );
		Assert.True( GlobalData.IsFlag( FLAG.FLAG_ID_AIR_PARTS_COMP ) );
		// the save holds it: a restart lists AIR only
		Game again = new Game( game.SaveDir );
		Assert.Contains( "pictures: item007,", again.Do( "TitleScene ButtonClick 1", "wait 3" ) );
	}

	[Fact]
	public void TappingAnAirPartWithAnotherItemSelectedDoesNothing() {
		Game game = Continue( Game.NewGame(), FLAG.FLAG_ID_BG018_RIGHT_ITEM, FLAG.FLAG_ID_BG017_LEFT_ITEM, FLAG.FLAG_ID_BG014_UP_ITEM );
		game.Do( "ItemList OnSlotClick 1", "ItemList OnSlotClick 1", "ItemList OnSlotClick 0" );	// AIR_PARTS1 shown, BOOK selected
		string shown = game.Do( "DetailWindow OnPictureClick" );
		// The close-up still shows part 1 and the list keeps all three items, so the tap changed
		// nothing.
		Assert.Contains( "item005, item008, item005, item006", shown );
		Assert.False( GlobalData.IsFlag( FLAG.FLAG_ID_AIR_PARTS_COMP ) );
	}

	[Fact]
	public void MenuOpensFromTitleAndGameAndItsHandlersWork() {
		Game game = new Game();
		// OnFpsClick 1 picks frame-rate setting 1, which the next Game must read back.
		string shown = game.Do( "TitleScene MenuButtonClick", "Menu OnFpsClick 1", "Menu OnCloseClick" );
		Assert.Contains( "pictures: MyBannerCanvas/banner, Menu/window\n", shown );	// no title / walkthrough buttons
		Assert.EndsWith( "pictures: MyBannerCanvas/banner\n", shown );
		game = new Game( game.SaveDir );	// the frame rate was saved
		// The Game constructor resets the save data and sets the rate to 0 before Boot. Reading 1
		// here shows that Boot loaded the save over those defaults.
		Assert.Equal( 1, GlobalData.GetFps() );
		shown = game.Do( "TitleScene ButtonClick 0", "wait 2", "GameMainScene OnScriptSkip", "wait 10" );
		Assert.Contains( "Menu/infoWindow", shown );	// after the opening
		shown = game.Do( "Menu OnCloseClick", "GameMainScene MenuButtonClick" );
		// From the play screen the menu adds the title and walkthrough buttons.
		Assert.Contains( "Menu/window, Menu/titleButton, Menu/answerButton", shown );
		game.Do( "Menu OnTitleClick" );
		Assert.Equal( "TitleScene", Host.SceneName );
	}

	[Fact]
	public void WalkthroughOpensAtTheCurrentStepAndAnIndexTapJumps() {
		Game game = Game.NewGame();
		string shown = game.Do( "Menu OnCloseClick", "GameMainScene MenuButtonClick", "Menu OnAnswerClick" );
		Assert.Contains( GlobalData.GetStringData( "ST_ANSWER1_001" ), shown );
		// The walkthrough opens scrolled to the player's current step. Step 1 gives 0.92, and
		// index entry 5 gives 0.72.
		Assert.EndsWith( "scroll: 0.92\n", shown );	// step 1: pump part
		Assert.EndsWith( "scroll: 0.72\n", game.Do( "indexText5 OnPointerClick 0 0" ) );	// the entry's EventTrigger
		// after the clear the list is Answer2
		Continue( game, FLAG.FLAG_ID_CLEAR, FLAG.FLAG_ID_SCRIPT_SP_001 );
		shown = game.Do( "GameMainScene MenuButtonClick", "Menu OnAnswerClick" );
		Assert.Contains( GlobalData.GetStringData( "ST_ANSWER2_001" ), shown );
		Assert.Null( GameObject.Find( "Answer1" ) );
		Assert.DoesNotContain( "error:", game.Output.ToString() );
	}

	[Fact]
	public void HintShowsInRoom25AndATapClosesIt() {
		Game game = Game.NewGame();
		// The hint text is read first, so the test can check that it appears and then goes away.
		string hint = GlobalData.GetStringData( "ST_HINT_001" );
		game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 25" );
		Assert.Contains( hint, game.Do( "GameMainScene OnClickHintButton" ) );
		Assert.DoesNotContain( hint, game.Do( "PurposeWindow OnWindowClick" ) );
		game.Do( "GameMainScene OnBackButtonClick" );
		// The back link from room 25 leads to 26, which has no hint button.
		Assert.Equal( 26, GlobalData.GetBgNo() );
		Assert.Null( GameObject.Find( "hintButton" ) );
	}

	[Fact]
	public void AMemoDrawnAndClosedIsThereAfterARestartAndClears() {
		Game game = Game.NewGame();
		// Two drag events each draw one point on the pad.
		string shown = game.Do( "Menu OnCloseClick", "GameMainScene MemoButtonClick", "Memo OnDrag 10 20", "Memo OnDrag 30 40" );
		Assert.Contains( "Memo/pad (2 drawn)", shown );
		Assert.DoesNotContain( "Memo/pad", game.Do( "Memo OnCloseClick" ) );
		game = new Game( game.SaveDir );
		Assert.Contains( "Memo/pad (2 drawn)", game.Do( "TitleScene ButtonClick 1", "wait 3", "GameMainScene MemoButtonClick" ) );
		// The buffer is read row by row with 100 pixels per row. Index 20*100+10 = 2010 is the
		// point (10, 20), which is black. Its neighbour (11, 20) stays white, so the drags set
		// single points without a line between them.
		Color[] pixels = Game.Find<Memo>( "Memo" ).GetBuffer();
		Assert.Equal( Color.black, pixels[20 * 100 + 10] );
		Assert.Equal( Color.white, pixels[20 * 100 + 11] );
		// Clearing empties the pad and brings the drawn count back to 0.
		Assert.Contains( "Memo/pad (0 drawn)", game.Do( "Memo OnClearClick" ) );
	}
}

/*
 * Checks the side services through the printed log and the live objects: music and sound-effect
 * lines, banner ad lines, looping AudioSources on MainSceneCamera, the fade timing before a scene
 * load, and MainSceneCamera surviving a scene change with its music still playing. Each test
 * builds a fresh Game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests {
	[Fact]
	public void TitlePlaysItsMusicAndBannersAndTheOkSound() {
		Game game = new Game();
		Assert.Contains( "sound: bgm_title (loop)", game.Output.ToString() );
		Assert.Contains( "ad: bottom banner shown", game.Output.ToString() );
		Assert.Contains( "MyBannerCanvas/banner", game.Output.ToString() );
		string shown = game.Do( "TitleScene ButtonClick 0" );
		Assert.Contains( "sound: se_ok", shown );
		// Starting a game hides the bottom banner, shows it again and adds the top banner, in that
		// order.
		Assert.Contains( "ad: bottom banner hidden\nad: bottom banner shown\nad: top banner shown", shown );	// the game's banners
	}

	[Fact]
	public void ALoopingSoundStopsOnARoomChange() {
		Game game = Game.NewGame();
		GlobalData.SetFlag( GlobalData.FLAG_ID.FLAG_ID_BG049_SET_ITEM );
		// The sources are fetched once, so the same components are checked before and after the
		// room change.
		AudioSource[] sources = GameObject.Find( "MainSceneCamera" ).GetComponents<AudioSource>();
		Assert.Contains( "sound: se_water (loop)", game.Do( "Menu OnCloseClick", "GameMainScene ChangeBG 48", "BG048 OnClick 0", "wait 2" ) );
		Assert.Contains( sources, s => s.isPlaying && s.clip.name == "se_water" );
		game.Do( "GameMainScene ChangeBG 43" );
		Assert.DoesNotContain( sources, s => s.isPlaying && s.clip.name == "se_water" );
	}

	[Fact]
	public void AFadeEndsBeforeTheNextSceneLoads() {
		Game game = new Game();
		// The handler is called directly and Player.Wait advances the time. At 0.4 s the title is
		// still loaded, and by 0.6 s the credit scene is.
		Game.Find<TitleScene>( "TitleScene" ).ButtonClick( 2 );
		game.Player.Wait( 0.4f );
		Assert.Equal( "TitleScene", Host.SceneName );
		game.Player.Wait( 0.2f );
		Assert.Equal( "CreditScene", Host.SceneName );
	}

	[Fact]
	public void ASceneChangeKeepsMainSceneCamera() {
		Game game = new Game();
		MainSceneClass main = Game.Find<MainSceneClass>( "MainSceneCamera" );
		string shown = game.Do( "TitleScene ButtonClick 1" );
		Assert.Contains( "scene: GameMainScene", shown );
		// Assert.Same shows that the camera object is the same instance after the scene load.
		Assert.Same( main, Game.Find<MainSceneClass>( "MainSceneCamera" ) );
		Assert.True( main.IsBGMPlay() );
		Assert.DoesNotContain( "sound: bgm_title", shown );
	}
}

using Xunit;

public class BootTests {
	[Fact]
	public void BootsToTheTitleAndStartsANewGame() {
		Game game = new Game();
		Assert.Equal( "TitleScene", UnityEngine.Host.SceneName );
		Assert.Contains( "texts: New Game | Continue | Feedback | Credits", game.Output.ToString() );
		string shown = game.Do( "TitleScene ButtonClick 0", "wait 3", "GameMainScene ChangeBG 3" );
		Assert.Contains( "scene: GameMainScene  room 3", shown );
		Assert.Equal( 0, UnityEngine.Host.ErrorCount );
	}
}

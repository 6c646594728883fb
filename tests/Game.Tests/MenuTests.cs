/*
 * Checks startup: the splash effect is gone within 1.1 seconds, then the main menu loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashEffectGoesThenTheMainMenuOpens()
	{
		Host.Start();
		Assert.NotNull(Game.Find("efek"));
		Game.Do("wait 1.1");
		Assert.Null(Game.Find("efek"));
		Assert.Equal("splash", Game.Scene);
		Game.Do("wait 1");
		Assert.Equal("mainmenu", Game.Scene);
	}
}

using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void LevelOneClears()
	{
		PlayLevel(1);
		Keys("RightArrow", "RightArrow", "RightArrow");
		Do("wait 1.5");
		Assert.True(Shows("LevelClearPopup"));
	}
}

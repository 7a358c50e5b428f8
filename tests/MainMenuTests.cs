using Xunit;

namespace Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void FirstStartSavesANewGame()
		{
			Run run = new Run().Play("wait 1\nshow\n");
			Assert.Contains("scene: MainMenu", run.output);
			Assert.Equal(1, run.Save.saveType);
			Assert.False(run.Save.fases[1].locked);
		}
	}
}

/*
 * Plays the classic nine-hole round from the title screen through each hole's scorecard to the
 * total and back to the menu. After each step it checks the drawn textures and labels in the
 * recorded output and the loaded scene index.
 */
using UnityEngine;
using Xunit;

// The classic round of nine holes.
public class ClassicTests : GameTest
{
	[Fact]
	public void ClassicRoundCountsHitsShowsTheScorecardAfterEachHoleAndTheTotal()
	{
		Start("classic");
		Assert.Contains("texture TitleBack", output);
		Do("click startgame", "wait 30");
		Assert.Contains("label \"3\" at (85, 700, 40x30)", output);
		Assert.Contains("label \"1\" at (898, 700, 40x30)", output);
		// Hole n is scene n, and the next-hole button must appear after holes 1 to 8 but not after
		// the ninth.
		for (int hole = 1; hole <= 9; hole++)
		{
			if (hole > 1) Do("click nexthole", "wait 30");
			Assert.Equal(hole, Application.loadedLevel);
			Shoot(29);
			Do("wait 500");
			Assert.Contains("texture Scorecard", output);
			Assert.Equal(hole < 9, Shows("nexthole"));
		}
		Assert.Contains("label \"1\" at (235, 251, 40x30)", output);
		Assert.Contains("label \"-2\" at (235, 300, 40x30)", output);
		Do("click finish");
		Assert.Contains("texture TotalScore", output);
		Assert.Contains("label \"-22\" at (480, 397, 60x30)", output);
		Do("click mainmenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shows("startgame"));
	}
}

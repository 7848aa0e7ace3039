using System.Text.RegularExpressions;
using Xunit;

namespace GameTests
{
	/// <summary>The battle replay (J37) from the start, the server stand-in answering from Replies/login.json and replay-J37.json.</summary>
	public class ReplayTests
	{
		/// <summary>J37: the HUD's battlefield button lists the reports; report 501's replay button plays its two rounds: each hit shows
		/// its lost troops on the struck hero's head, whose troop count falls by it, and the result shows Tester's win; report 502 (no
		/// rounds) shows its result (Tester lost) at once, the troop counts untouched.</summary>
		[Fact]
		public void J37_ReplayPlaysTheReportsHitsAndEndsWithItsWinner()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/replay-J37.json"))
			{
				game.LogIn("Tester");
				game.Click("BattlefieldButton");
				game.WaitFor("BattleReportCell(Clone)");
				game.Click("ChakanButton");
				game.WaitFor("HuifangButton");
				game.Click("HuifangButton");
				string screen = game.WaitFor("FightView");
				// The head_N heads are Tester's side: 1000 + 800 = 1800, the self total in the
				// result. The enemy's are 900 + 900 = 1800.
				AssertHead(screen, "head_1", "铁壁", 1000);
				AssertHead(screen, "head_2", "疾风", 800);
				AssertHead(screen, "head1", "灰烬", 900);
				AssertHead(screen, "head2", "夜枭", 900);

				// round 1: 铁壁 hits 灰烬 for 300, 灰烬 hits 铁壁 for 120; round 2: 疾风 hits 夜枭 for 150
				screen = game.WaitFor("<color=#FF0000>-300 </color>");
				// 灰烬 900 - 300 = 600.
				AssertHead(screen, "head1", "灰烬", 600, -300);
				screen = game.WaitFor("<color=#FF0000>-120 </color>");
				// 铁壁 1000 - 120 = 880.
				AssertHead(screen, "head_1", "铁壁", 880, -120);
				game.WaitFor("midTxt \"2\"");
				screen = game.WaitFor("<color=#FF0000>-150 </color>");
				// 夜枭 900 - 150 = 750.
				AssertHead(screen, "head2", "夜枭", 750, -150);
				// Earlier hits persist: 灰烬 stays at 600 and the unhit 疾风 at 800.
				AssertHead(screen, "head1", "灰烬", 600);
				AssertHead(screen, "head_2", "疾风", 800);

				screen = game.WaitFor("FightResult");
				Assert.Contains("imgresult <zhandou_shengli>", screen);
				// Self 1800 - 120 = 1680; enemy 1800 - 300 - 150 = 1350.
				Assert.Contains("selftBloodTxt \"<color=white>1680</color>/1800\"", screen);
				Assert.Contains("enemBloodTxt \"<color=white>1350</color>/1800\"", screen);

				// back to the list, the second report: no rounds, the result (a loss for Tester) at once
				game.Click("btnExit");
				game.Frames(10);
				Assert.DoesNotContain("FightView", game.WaitFor("BattleReportInfoView"));
				game.Click("BackButton");
				game.WaitFor("BattleReportListPanel");
				game.Click("ChakanButton#2");
				game.WaitFor("HuifangButton");
				game.Click("HuifangButton");
				// A longer wait than the default for the result screen.
				screen = game.WaitFor("FightResult", 60);
				Assert.True(screen.Contains("imgresult <zhandou_shibai>"), screen);
				Assert.Contains("midTxt \"0\"", screen);
				Assert.DoesNotContain("<color=#FF0000>", screen);
				// 500 and not 1000: the heads show this report's own troops, not what report 501
				// left.
				AssertHead(screen, "head_1", "铁壁", 500);
				AssertHead(screen, "head1", "灰烬", 900);
			}
		}

		/// <summary>The head at NODE shows the hero's name and troops (and, given, the lost troops of the hit just taken).</summary>
		private static void AssertHead(string screen, string node, string name, int troops, int hit = 0)
		{
			// The node's own line, then every following line indented 12 or more spaces, which are
			// its children in the dump. The name must end the line, so head1 never matches head_1.
			string head = Regex.Match(screen, "\n +" + node + "\n(?: {12,}.*\n)*").Value;
			// With hit 0, no damage text is checked, so a head showing a hit still passes.
			Assert.True(head.Contains("name \"" + name + "\"") && head.Contains("hpText \"" + troops + "\"")
				&& (hit == 0 || head.Contains("<color=#FF0000>" + hit + " </color>")), node + " should show " + name + " " + troops + " " + hit + ":\n" + screen);
		}
	}
}

using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>J55: a new player (ResNewbieInfo: guide on, guide 4 current) is guided over the main city HUD: guide 4's step (t_newbie 4 ->
	/// t_newbie_step 5) shows its mask and text; a click on the mask beside the hole does not advance, a click on the highlighted HUD button
	/// finishes it and guide 4's next (guide 5, step 6) follows; its click ends the guide. Each guide's step reports the guide finished
	/// (ReqFinishGuide) when it shows and when it is done.</summary>
	public class GuideTests
	{
		[Fact]
		public void NewPlayerIsGuidedStepByStepOverTheHud()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/system-J55.json"))
			{
				game.LogIn("Tester");
				// The mask of t_newbie_step 5 shows with guide 4's text.
				Assert.Contains("GuideStep5(Clone)", game.WaitFor("Tap here to show more functions"));

				game.Click("DisplayButton");
				Assert.DoesNotContain("GuideStep5(Clone)", game.WaitFor("Tap Help to learn how to play"));
				// Guide 4 reports twice, when shown and when done; then guide 5 reports as it
				// shows.
				Assert.Equal(new[] { 4, 4, 5 }, Finished(game, 3));

				// A click on the mask beside the hole; after 5 frames the same step must still be
				// up.
				game.Click("PanelBG/Image1");
				game.Frames(5);
				Assert.Contains("Tap Help to learn how to play", game.Screen());

				game.Click("HelpButton");
				Assert.Equal(new[] { 4, 4, 5, 5 }, Finished(game, 4));
				Assert.DoesNotContain("GuideStep", game.Screen());
				Assert.All(game.Requests<ReqFinishGuide>(), r => Assert.Equal(-1, r.openId));
			}
		}

		private static int[] Finished(GameSession game, int count)
		{
			// At most 60 frames (2 seconds) for the reports to arrive.
			for (int i = 0; i < 60 && game.Requests<ReqFinishGuide>().Length < count; i++)
			{
				game.Frames(1);
			}
			return game.Requests<ReqFinishGuide>().Select(r => r.finishId).ToArray();
		}
	}
}

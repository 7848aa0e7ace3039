using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>Issue 12's union jobs from the main city HUD, against Replies/12-*.json.</summary>
	public class UnionTests
	{
		/// <summary>J49: a player without a union: the union button opens the join screen; the union list shows the two unions of
		/// ResUnionList and applying to the first sends its id; a union without a name is refused with the code's prompt; a named one
		/// is created and the union home opens.</summary>
		[Fact]
		public void J49_JoinListApplyAndCreate()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/9-player.json", "Replies/12-J49.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("JoinUnionView");
				game.Click("thirdPopView");
				game.Click("JoinUnionTog");
				string screen = game.WaitFor("UnionName \"Blue\"");
				Assert.Contains("UnionName \"Red\"", screen);
				Assert.Contains("UnionMember \"12/30\"", screen);
				Assert.Contains("StarName \"天璇\"", screen);
				Assert.Single(game.Requests<ReqUnionList>());
				game.Click("UnionCell(Clone)/JoinBtn");
				game.Frames(5);
				Assert.Equal(9001, game.Requests<ReqApplyIntoUnion>().Single().unionId);

				game.Click("CreatUnionTog");
				game.Frames(5);
				game.Click("CreattBtn");
				game.WaitFor("TextNotify \"请输入联盟名称\"", 30);
				Assert.Empty(game.Requests<ReqCreatUnion>());
				game.Type("InputFieldUnionName", "Iron");
				game.Click("CreattBtn");
				screen = game.WaitFor("UnionNameTxt \"Iron\"");
				Assert.Equal("Iron", game.Requests<ReqCreatUnion>().Single().name);
				Assert.DoesNotContain("JoinUnionView", screen);
				Assert.Contains(9100, game.Requests<ReqUnionInfo>().Select(r => r.unionId));
			}
		}
	}
}

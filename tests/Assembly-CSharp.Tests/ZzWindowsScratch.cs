using System.IO;
using Xunit;
namespace GameTests
{
	public class ZzWindowsScratch
	{
		[Fact]
		public void Scratch()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/11-J48.json"))
			{
				var o = new System.Text.StringBuilder();
				try {
				game.LogIn("Tester");
				game.Click("RechargeButton");
				game.Frames(20);
				o.AppendLine("=== after recharge\n" + game.Screen());
				game.Click("TagItem");
				game.Frames(5);
				o.AppendLine("=== items\n" + game.Screen());
				game.Click("TagPay");
				game.Frames(5);
				game.Click("BtnBuy#2");
				game.Frames(20);
				o.AppendLine("=== bought\n" + game.Screen());
				game.Click("btnClose");
				game.Frames(20);
				o.AppendLine("=== closed\n" + game.Screen());
				game.Click("AddMoneyButton");
				game.Frames(20);
				o.AppendLine("=== addmoney\n" + game.Screen());
				} finally { File.WriteAllText("/tmp/windows/screen.txt", o.ToString()); File.WriteAllText("/tmp/windows/log.txt", game.Log); }
			}
		}
	}
}

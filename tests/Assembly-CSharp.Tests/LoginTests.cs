using System.Linq;
using System.Text.RegularExpressions;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>The login jobs from the start, with the server stand-in answering from Replies/*.json (J02, J03, J04, J06).</summary>
	public class LoginTests
	{
		/// <summary>J02: an empty account gets the code's prompt and sends nothing; a typed account logs in to the main city, whose HUD
		/// shows the name and resources of ResPlayerInfo; the server's prompt then shows, and its handlers throw nothing.</summary>
		[Fact]
		public void J02_TypedAccountLogsInToTheMainCity()
		{
			// The session answers from the listed reply files; the second one holds the replies
			// this job needs on top of the shared login replies.
			using (var game = new GameSession("Replies/login.json", "Replies/login-J02.json"))
			{
				game.WaitFor("ButtonEnterGame");
				game.Type("InputFieldName", "");
				game.Click("ButtonEnterGame");
				// The notice disappears after a while, so the wait is capped at 30 frames rather
				// than the default.
				game.WaitFor("TextNotify \"请输入账号\"", 30);
				// Nothing has been logged in yet, so an empty request list shows that the empty
				// account was refused before anything was sent.
				Assert.Empty(game.Requests());

				// LogIn returns the main city's screen text, which the HUD checks below read.
				string city = game.LogIn("Tester");
				Assert.Contains("<color=#e3fffe>Tester</color>", city);
				Assert.Contains("<color=#e3fffe>1200</color>", city);
				Assert.Contains("GoldNum \"50\"", city);
				game.WaitFor("TextNotify \"20218\"", 30);	// both handlers show a red prompt as it comes
				// If either prompt handler had thrown, resPrompt would appear in the log.
				Assert.DoesNotContain("resPrompt", game.Log);
				// Single: exactly one login went out, so the earlier empty click sent none.
				Assert.Equal("Tester", game.Requests<ReqLogin>().Single().SDKuid);
			}
		}

		/// <summary>J03: the server list shows both servers of the served list; the one chosen is the one the game connects to.</summary>
		[Fact]
		public void J03_ChosenServerIsTheOneConnectedTo()
		{
			using (var game = new GameSession("Replies/login.json"))
			{
				game.WaitFor("TextServer \"星际一区\"");
				game.Click("ImageServer");
				string list = game.WaitFor("SeverName \"星际二区\"");
				Assert.Contains("SeverName \"星际一区\"", list);
				// "#2" picks the second node of that name, which is the second server in the list.
				game.Click("serverItem(Clone)#2");
				game.Click("ConfirmBtn");
				game.WaitFor("TextServer \"星际二区\"");
				game.LogIn("Tester");
				// The first server must get no request at all, not even the login.
				Assert.Empty(game.Servers[0].Requests);
				Assert.Equal(2, game.Servers[1].Requests.Select(r => r.Message).OfType<ReqLogin>().Single().ServerId);
			}
		}

		/// <summary>J04: no character on the server: the place-select screen; a full star is refused, a free star and a name create the
		/// character and the game goes on to the main city.</summary>
		[Fact]
		public void J04_NewPlayerPicksAStarAndANameAndEntersTheMainCity()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/login-J04.json"))
			{
				game.WaitFor("ButtonEnterGame");
				game.Type("InputFieldName", "Newbie");
				game.Click("ButtonEnterGame");
				game.WaitFor("StarName \"天璇\"");
				game.Click("starMap2");
				game.Click("NextBtn");
				// starMap2 is the full star: it is refused with this prompt and the screen stays,
				// so starMap1 can be picked next.
				game.WaitFor("TextNotify \"该星球人口已满\"", 30);
				game.Click("starMap1");
				game.Click("NextBtn");
				game.WaitFor("UserNamePanel", 30);
				game.Type("NameInputField", "Nova");
				game.Click("SureBtn");
				game.WaitFor("MainInterfaceView");
				ReqCreatePlayer created = game.Requests<ReqCreatePlayer>().Single();
				// Single with starId 1: the refused full star never produced a create request.
				Assert.Equal(1, created.starId);
				Assert.Equal("Nova", created.userName);
			}
		}

		/// <summary>J06: the first login is put in the queue; each queue reply's notice gives way to its "leave the queue?" popup, and the
		/// player leaves the queue, closing both; the next login is dropped after asking the newbie info: the game reconnects with the
		/// player's id and token, asks the newbie info again and goes on to the main city, with no queue popup left.</summary>
		[Fact]
		public void J06_QueueCanBeLeftAndADroppedRequestIsSentAgainAfterReconnect()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/login-J06.json"))
			{
				game.WaitFor("ButtonEnterGame");
				game.Type("InputFieldName", "Tester");
				game.Click("ButtonEnterGame");
				game.WaitFor("contentText \"前面还有3人，预计等待<1分钟\"");
				// Gives both queue replies time to arrive and turn into popups before the screen
				// is read.
				game.Frames(10);
				string queue = game.Screen();	// each reply's notice turned into its "leave the queue?" popup
				Assert.Equal(2, Regex.Matches(queue, "titleText \"取消排队\"").Count);
				Assert.DoesNotContain("titleText \"提示\"", queue);
				Assert.Contains("contentText \"服务器爆满，正在排队…\"", queue);
				// Closes the second popup first, then the one that is left; both clicks confirm
				// leaving the queue.
				game.Click("okButton#2");
				game.Click("okButton");
				game.WaitFor("Text \"开始游戏\"", 30);
				// Only one cancel request goes out, although two popups were confirmed.
				Assert.Single(game.WaitForRequests<ReqCancelQueue>());

				game.Frames(450);	// the enter button's 15-s cooldown
				game.Click("ButtonEnterGame");
				string city = game.WaitFor("MainInterfaceView");
				Assert.DoesNotContain("取消排队", city);
				ReqReconnect again = game.Requests<ReqReconnect>().Single();
				// The reconnect must carry the id and token the player got from the earlier login.
				Assert.Equal((1001L, "tok1"), (again.roleId, again.token));
				var sent = game.Requests().Select(r => r.Name).ToList();
				// The newbie info request comes straight after the reconnect, with nothing sent in
				// between.
				Assert.Equal("ReqNewbieInfo", sent[sent.IndexOf("ReqReconnect") + 1]);
			}
		}
	}
}

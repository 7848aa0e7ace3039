using System;
using System.Linq;
using System.Text.RegularExpressions;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>One logged-in game for the social jobs; each test starts and ends in the main city.</summary>
	public sealed class SocialGame : IDisposable
	{
		/// <summary>
		/// Every social reply file is loaded into one session that the whole class shares. Requests
		/// pile up across tests, so request checks filter or count on that basis.
		/// </summary>
		public readonly GameSession Game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/social.json", "Replies/social-J32.json",
			"Replies/social-J33.json", "Replies/social-J34.json", "Replies/social-J35.json", "Replies/social-J36.json", "Replies/social-J38.json", "Replies/social-J39.json", "Replies/social-J40.json", "Replies/social-J41.json");

		public SocialGame()
		{
			// xUnit builds the class fixture once, so this login happens once for all the tests in
			// the class.
			Game.LogIn("Tester");
		}

		public void Dispose()
		{
			Game.Dispose();
		}
	}

	/// <summary>The social jobs from the main city HUD (J32–J36, J38–J41), against Replies/social-*.json.</summary>
	public class SocialTests : IClassFixture<SocialGame>
	{
		private readonly GameSession game;

		public SocialTests(SocialGame social)
		{
			// Each test must leave the game in the main city, because the next test starts from
			// there.
			game = social.Game;
		}

		/// <summary>Closes the window with the button NAME and checks that the screen no longer shows VIEW.</summary>
		private void Close(string button, string view)
		{
			game.Click(button);
			// Gives the close 30 frames before the screen is read.
			game.Frames(30);
			Assert.DoesNotContain(view, game.Screen());
		}

		/// <summary>J32: the world channel shows the two pushed lines, oldest first; an empty line is not sent; a typed line is sent
		/// on the world channel and the server's echo shows as the player's own (a line of digits as it is); Alice's shared report opens its detail and closes back to
		/// chat; a union member's line on the union tab is sent on the union channel.</summary>
		[Fact]
		public void J32_ChatShowsTheChannelAndSendsTheTypedLine()
		{
			game.Click("ChatButton");
			string screen = game.WaitFor("WordTxt \"meet at 12,34\"");
			// Oldest first: the earlier pushed line sits above the later one.
			Assert.True(screen.IndexOf("WordTxt \"hello all\"") < screen.IndexOf("WordTxt \"meet at 12,34\""), screen);
			Assert.Contains("UserName \"【Red】Alice\"", screen);
			Assert.Contains("TypeTitleTxt \"世界\"", screen);
			Assert.Contains("RemainSendNun \"(5/30)\"", screen);

			game.Click("SendBtn");
			game.Frames(5);
			// An empty line is refused before sending, so no chat request exists yet in this
			// shared session.
			Assert.Empty(game.Requests<ReqSendChatData>());

			game.Type("InputFieldContent", "hi there");
			game.Click("SendBtn");
			// The line only shows once the server's echo comes back, so the wait is long.
			screen = game.WaitFor("WordTxt \"hi there\"", 60);
			Assert.Contains("UserName \"我\"", screen);
			Assert.Contains("WordTxt \"20218\"", screen);	// a player's line of digits is shown as typed, not as a language text
			// Single: no other test in this class sends chat, and the empty click sent none.
			ReqSendChatData sent = game.Requests<ReqSendChatData>().Single();
			Assert.Equal("hi there", sent.wordStrDate);
			Assert.Equal(ChannelType.world, sent.channelType);

			game.Click("WordTxt#3");	// Alice's shared report
			game.Frames(10);
			game.Click("okButton");
			screen = game.WaitFor("BattleInfoView", 30);
			Assert.Contains("ReportNameText \"防守方 <color=white>Bob</color>\"", screen);
			Assert.Contains("GongjiShadiText \"攻击杀敌\"", screen);
			Assert.Equal("703+2001", game.Requests<ReqFetchOneWarReport>().Single().ids);
			game.Click("BattleInfoView/BackButton");
			game.WaitFor("ChatView", 30);
			Close("ChatPanel", "ChatView");

			// A separate session using the union member's replies; the shared game is left as it
			// is.
			using (var member = new GameSession("Replies/login.json", "Replies/union-J52-member.json", "Replies/social.json"))
			{
				member.LogIn("Tester");
				member.Click("ChatButton");
				member.WaitFor("TypeTitleTxt \"世界\"");
				member.Click("UnionTag");
				member.Type("InputFieldContent", "hi union");
				member.Click("SendBtn");
				// WaitForRequests, because the request arrives some frames after the click.
				Assert.Equal(ChannelType.union, member.WaitForRequests<ReqSendChatData>().Single().channelType);
			}
		}

		/// <summary>J33: the two blocked players; removing the first sends its id and the list keeps the other.</summary>
		[Fact]
		public void J33_BlockListRemovesThePlayerChosen()
		{
			game.Click("EnbuButton");
			string screen = game.WaitFor("UserName \"Spammer\"");
			Assert.Contains("UserName \"Troll\"", screen);
			// The first RemoveBtn belongs to Troll's row: afterwards Troll is gone and Spammer
			// stays.
			game.Click("RemoveBtn");
			game.Frames(10);
			ReqBlackList sent = game.Requests<ReqBlackList>().Single();
			Assert.Equal(3001, sent.userId);
			Assert.Equal(DataHandleType.remove, sent.type);
			screen = game.Screen();
			Assert.DoesNotContain("UserName \"Troll\"", screen);
			Assert.Contains("UserName \"Spammer\"", screen);
			Close("BlackListPanel", "BlackListView");
		}

		/// <summary>J34: the inbox, newest first, opens on Alice's unread mail with its attachment (prop 1001 of t_prop); collecting sends
		/// the mail's id once (a collected mail is not asked again); Bob's mail shows its text.</summary>
		[Fact]
		public void J34_MailReadsAndCollectsTheAttachment()
		{
			game.Click("MoreFuncImageBg/MailButton");
			string screen = game.WaitFor("FujianName \"钛钢箱\"");
			Assert.True(screen.IndexOf("UserName \"Alice\"") < screen.IndexOf("UserName \"Bob\""), screen);
			Assert.Contains("ContentTxt \"Supplies for you\"", screen);
			Assert.Contains("FujianNum \"5\"", screen);
			// Contains rather than Single: opening the inbox on the unread mail already asks for
			// it to be viewed.
			Assert.Contains(501, game.Requests<ReqViewMail>().Select(r => r.mailId));

			game.Click("GetAwardBtn");
			game.WaitFor("AwardImage <youjian_lingqu>", 30);
			// A second click on the collected attachment must send nothing; the Single below
			// proves it.
			game.Click("GetAwardBtn");
			game.Frames(5);
			Assert.Equal(501, game.Requests<ReqMailGetAward>().Single().mailId);

			// "#2" is Bob's mail, the second one in the newest-first list.
			game.Click("backGround#2");
			game.WaitFor("ContentTxt \"Meet at 12,34\"", 30);
			Close("MailMainView/BackButton", "MailMainView");
		}

		/// <summary>J35: writing from the mail screen: an empty mail is refused with the code's prompt; the typed receiver and text are sent
		/// and the window closes.</summary>
		[Fact]
		public void J35_WriteMailRefusesEmptyAndSendsTheTypedMail()
		{
			game.Click("MoreFuncImageBg/MailButton");
			game.WaitFor("SendMailBtnTxt");
			game.Click("SendMailBtn");
			game.WaitFor("SendMailView");
			game.Type("InputFieldName", "Alice");
			game.Click("SendMailView/ContentImage/SendBtn");
			game.WaitFor("TextNotify \"邮件内容不能为空\"", 30);
			// Filtered by content, because J39 also sends a mail in this shared session.
			Assert.DoesNotContain(game.Requests<ReqSendMail>(), r => r.content == "See you at dawn");

			game.Type("InputFieldContent", "See you at dawn");
			game.Click("SendMailView/ContentImage/SendBtn");
			game.Frames(30);
			// Single over this text only; mails from other tests stay in the list.
			ReqSendMail sent = game.Requests<ReqSendMail>().Single(r => r.content == "See you at dawn");
			Assert.Equal("Alice", sent.userName);
			Assert.DoesNotContain("SendMailView", game.Screen());
			Close("MailMainView/BackButton", "MailMainView");
		}

		/// <summary>J36: the personal reports of ResFetchWarReport; the first one's detail marks it read; a report without heroes is not
		/// shared (the code's prompt).</summary>
		[Fact]
		public void J36_BattleReportsListDetailAndShareRefused()
		{
			game.Click("BattlefieldButton");
			string screen = game.WaitFor("TitleText \"Tester VS Bob\"");
			Assert.Contains("TitleText \"Tester VS Alice\"", screen);
			Assert.Contains("LocationText \"天枢 Iron Hill(12,34)\"", screen);
			Assert.Equal(1, game.Requests<ReqFetchWarReport>().Single().type);

			game.Click("ChakanButton");
			screen = game.WaitFor("ReportNameText \"防守方 <color=white>Alice</color>\"", 30);
			Assert.Contains("ReportUnionName \"联盟 Red\"", screen);
			// Opening the detail sends the mark-read request for the shown report.
			Assert.Equal(701, game.Requests<ReqMarkWarReportRead>().Single().warReportId);

			game.Click("FenxiangButton");
			game.WaitFor("TextNotify \"没有武将参战的战报无法分享\"", 30);
			Assert.DoesNotContain("SharePanel", game.Screen());
			// The first back leaves the detail; the second, inside Close, closes the report list.
			game.Click("BattleReportView/BackButton");
			game.Frames(10);
			Close("BattleReportView/BackButton", "BattleReportView");
		}

		/// <summary>J38: the player's profile, rank (ResPersonalRank) and production (ResPlayerInfo); the edited intro is sent and, once
		/// saved, shown; the production detail is asked for.</summary>
		[Fact]
		public void J38_PersonalInfoShowsProfileRankAndProduction()
		{
			game.Click("PlayInfoPanel");
			string screen = game.WaitFor("RankText \"排名: <color=white>3</color> \"");
			Assert.Contains("PlayerNameText \"Tester\"", screen);
			Assert.Contains("PlayerIdText \"ID:<color=white>1001</color> \"", screen);
			Assert.Contains("StarText \"星球: <color=white>天枢</color> \"", screen);
			Assert.Contains("SteelNum \"120\"", screen);
			Assert.Contains("WaterNum \"90\"", screen);
			Assert.Contains("LingdiNumText \"<color=white>3</color>/10\"", screen);
			Assert.NotEmpty(game.Requests<ReqPersonalRank>());
			game.Click("EditIntroButton");
			game.Frames(15);
			// The confirm button's text shows that the intro input popup is open.
			Assert.Matches("MiddleButton\\s+Text \"确定\"", game.Screen());
			game.Type("CommonInputField", "Hi all");
			game.Click("MiddleButton");
			// The request is waited for, since it is sent after the click is handled.
			Assert.Equal("Hi all", game.WaitForRequests<ReqPersonalDes>().Single().personalDes);
			screen = game.WaitFor("IntroduceText \"Hi all\"", 30);	// ResPersonalDes: the saved intro, the input popup closed
			Assert.DoesNotContain("CommonInputField", screen);
			game.Click("ResourceInfoPanel");
			Assert.Equal(1001, game.WaitForRequests<ReqResourceBonus>().Single().userId);
			Close("PersonalInformationView/BackButton", "PersonalInfoView");
		}

		/// <summary>J40: the rank button asks ReqRank and the rank window shows the players in rank order, then the unions.</summary>
		[Fact]
		public void J40_RankingsShowPlayersAndUnions()
		{
			game.Click("RankButton");
			string screen = game.WaitFor("Text_BanggName \"Tester\"");
			int alice = screen.IndexOf("Text_BanggName \"Alice\""), bob = screen.IndexOf("Text_BanggName \"Bob\""), me = screen.IndexOf("Text_BanggName \"Tester\"");
			// Rank order is checked by position on the screen: Alice, then Bob, then Tester.
			Assert.True(alice > 0 && bob > alice && me > bob, screen);
			Assert.Contains("Text_Shili \"900\"", screen);
			Assert.Contains("Text_Ranking \"我的排名 3\"", screen);
			Assert.NotEmpty(game.Requests<ReqRank>());

			game.Click("Text_UnionRank");
			screen = game.WaitFor("Text_BanggName \"Blue\"", 30);
			Assert.Contains("Text_BanggName \"Red\"", screen);
			Assert.Contains("Text_OwenCityNum \"12\"", screen);
			// The union tab replaces the player rows rather than adding to them.
			Assert.DoesNotContain("Text_BanggName \"Alice\"", screen);
			Close("Button_Back", "RankView");
		}

		/// <summary>J39: from the rankings: the player's own row opens nothing; Alice's row asks her detail, which shows her union and job;
		/// mailing her from it sends a mail to her name.</summary>
		[Fact]
		public void J39_PlayerDetailFromRankingsAndMailHim()
		{
			game.Click("RankButton");
			game.WaitFor("Text_BanggName \"Tester\"");
			// The third row is the player's own, which J40 shows as rank 3.
			game.Click("ListCell_Rank(Clone)#3");
			game.Frames(10);
			// Empty: no test in this class asks a power detail before this one.
			Assert.Empty(game.Requests<ReqPowerDetail>());

			game.Click("ListCell_Rank(Clone)");
			string screen = game.WaitFor("DetailUserName \"Alice\"");
			Assert.Contains("DetailUnionName \"Red\"", screen);
			Assert.Contains("DetailUnionJob \"盟主\"", screen);
			Assert.Contains("UserDes \"Red leader\"", screen);
			Assert.Equal(2001, game.Requests<ReqPowerDetail>().Single().userId);

			game.Click("MemBerDetailPanel/SendMailBtn");
			screen = game.WaitFor("InputFieldName [Alice]");
			game.Type("InputFieldContent", "Truce?");
			game.Click("SendMailView/ContentImage/SendBtn");
			game.Frames(30);
			// Filtered by content, since J35 also mails Alice in this session.
			Assert.Equal("Alice", game.Requests<ReqSendMail>().Single(r => r.content == "Truce?").userName);
			Close("MemberPanelClose", "PowerDetailView");
			Close("Button_Back", "RankView");
		}

		/// <summary>J41: the world button asks ReqCheckChronicle and the chronicle window shows the galaxy chronicles of the reply with
		/// t_chronicle's names, goals, progress and reward, the second one locked behind the first; and the stars of t_starDes, once
		/// however often the reply comes.</summary>
		[Fact]
		public void J41_ChronicleShowsProgressAndLock()
		{
			game.Click("WorldButton");
			string screen = game.WaitFor("taskName \"群雄并起\"");
			// Single although the reply comes twice: the second reply must not trigger another
			// ask.
			Assert.Single(game.Requests<ReqCheckChronicle>());
			Assert.True(screen.IndexOf("taskName \"星际开拓\"") < screen.IndexOf("taskName \"群雄并起\""), screen);
			Assert.Contains("taskTarget \"任务目标: 占领10块领地\"", screen);
			Assert.Contains("curProgress \"当前进度: 3/10\"", screen);
			// 3 of 10 is 30%.
			Assert.Contains("ProgressText \"30%\"", screen);
			Assert.Contains("AwardNum \"5\"", screen);
			Assert.Contains("lockCondition \"完成【星际开拓】后开启\"", screen);
			// Waits for the second reply to arrive before counting the titles.
			game.Frames(30);
			Assert.Single(Regex.Matches(game.Screen(), "ChronicleTitleText \"天璇\""));	// the second reply redraws, not adds
			Close("ChronicleView/BackButton", "ChronicleView");
		}
	}
}

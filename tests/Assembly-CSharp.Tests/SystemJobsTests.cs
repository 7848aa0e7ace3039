using System;
using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>One logged-in game for the HUD's system jobs; each test starts and ends in the main city.</summary>
	public sealed class CityGame : IDisposable
	{
		/// <summary>
		/// There are no store replies here; J48_UnansweredStoreTimesOut relies on the store lists
		/// going unanswered.
		/// </summary>
		public readonly GameSession Game = new GameSession("Replies/login.json", "Replies/system-J42.json", "Replies/system-J43.json",
			"Replies/system-J47.json", "Replies/system-J56.json");

		public CityGame()
		{
			Game.LogIn("Tester");
		}

		public void Dispose()
		{
			Game.Dispose();
		}
	}

	/// <summary>The system jobs opened from the main city HUD (J42, J43, J45, J46, J47, J56, J60), against Replies/system-*.json.</summary>
	public class SystemJobsTests : IClassFixture<CityGame>
	{
		private readonly GameSession game;

		public SystemJobsTests(CityGame city)
		{
			game = city.Game;
		}

		/// <summary>Closes the window with the button NAME and checks that the screen no longer shows VIEW.</summary>
		private void Close(string button, string view)
		{
			game.Click(button);
			game.Frames(30);
			Assert.DoesNotContain(view, game.Screen());
		}

		/// <summary>J42: the tasks of TaskNotice, grown before strategic and done before open; a reward over the gold limit is refused,
		/// another done task's reward is claimed; an open union task goes to the union screen.</summary>
		[Fact]
		public void J42_TasksListGoAndRewardOverTheLimit()
		{
			game.Click("MissionButton");
			string screen = game.WaitFor("TaskNameText \"黄金宝库\"");
			int vault = screen.IndexOf("TaskCellNameText \"黄金宝库\""), union = screen.IndexOf("TaskCellNameText \"加入军团\""), land = screen.IndexOf("TaskCellNameText \"开疆拓土\"");
			int strategic = screen.IndexOf("CellTitleText \"战略任务\"");
			// Grown tasks come first (the vault before the union task), then the strategic title,
			// then 开疆拓土.
			Assert.True(vault > 0 && union > vault && strategic > union && land > strategic, screen);
			Assert.Contains("AwardNum \"200000\"", screen);
			Assert.Contains("HandleText \"领取奖励\"", screen);

			// The vault's reward is over the gold limit, so it is refused with a prompt.
			game.Click("HandleButton");
			game.WaitFor("TextNotify \"黄金已达上限\"", 30);
			game.Click("TaskCell(Clone)#3");
			game.WaitFor("TaskNameText \"开疆拓土\"", 30);
			game.Click("HandleButton");
			// The claim is sent for the task now shown, 开疆拓土.
			Assert.Equal(102, game.WaitForRequests<ReqGetTaskReward>().Single().taskId);

			game.Click("TaskCell(Clone)#2");
			screen = game.WaitFor("TaskNameText \"加入军团\"", 30);
			Assert.Contains("GoalText(Clone) \"加入一个军团 0/1\"", screen);
			Assert.Contains("HandleText \"前往\"", screen);
			game.Click("HandleButton");
			game.WaitFor("JoinUnionMainView");
			game.Frames(5);
			// Going to the union screen closes the task window.
			Assert.DoesNotContain("TaskView", game.Screen());
			Close("BackButton", "JoinUnionView");
		}

		/// <summary>J43: the activity window's gift code page: an empty code is not sent; typed ones are, and the server's refusal
		/// is shown.</summary>
		[Fact]
		public void J43_GiftCodeIsSentOnlyWhenTyped()
		{
			game.Click("ActivityButton");
			string screen = game.WaitFor("CDKTitle \"兑换码兑换\"");
			Assert.Contains("TitleText \"活动\"", screen);
			// Counted first, so the checks below see only what this test sends.
			int sent = game.Requests<ReqUseCDKey>().Length;

			game.Click("SDKSureBtn");
			game.WaitFor("TextNotify \"请输入兑换码\"", 30);
			Assert.Equal(sent, game.Requests<ReqUseCDKey>().Length);

			game.Type("InputFieldSearch", "GIFT-2024");
			game.Click("SDKSureBtn");
			game.WaitFor("TextNotify \"兑换码无效或已使用\"", 150);	// after the first notice's two seconds
			game.Type("InputFieldSearch", "VIP-888");
			game.Click("SDKSureBtn");
			game.Frames(5);
			// Both codes are sent, in order, even though the first one was refused.
			Assert.Equal(new[] { "GIFT-2024", "VIP-888" }, game.Requests<ReqUseCDKey>().Skip(sent).Select(r => r.cdkey));
			Close("FrameCloseBtn", "ActivityView");
		}

		/// <summary>J45: the languages of t_language row 9; the current one can't be switched off; the chosen one is used by the next
		/// window; music off and on again.</summary>
		[Fact]
		public void J45_SettingsLanguageAndMusic()
		{
			game.Click("SettingButton");
			string screen = game.WaitFor("TitleTxt \"设置\"");
			Assert.Contains("YYTog (on)", screen);
			game.Click("btnLanguage");
			screen = game.WaitFor("LanguageTogTxt \"English\"", 30);
			// Line endings are stripped so the two-line match works whatever ending the screen
			// text uses.
			Assert.Contains("LanguageTog (on)\n            LanguageTogTxt \"中文\"", screen.Replace("\r", ""));

			game.Click("LanguageTog");	// the current language: stays on
			game.Frames(3);
			Assert.Contains("LanguageTog (on)\n            LanguageTogTxt \"中文\"", game.Screen().Replace("\r", ""));

			game.Click("LanguageTog#2");
			game.Frames(3);
			Assert.Contains("LanguageTog (on)\n            LanguageTogTxt \"English\"", game.Screen().Replace("\r", ""));
			game.Click("CloseForPlane1");
			game.Click("YYTog");
			game.Frames(3);
			Assert.Contains("YYTog (off)", game.Screen());
			game.Click("YYTog");
			Close("CloseForPlane", "SettingView");

			game.Click("HelpButton");	// any window: the help window has no text, the task window's title is English now
			game.WaitFor("HelpView");
			Close("btnClose", "HelpView");
			game.Click("MissionButton");
			game.WaitFor("TitleText \"Tasks\"");
			Close("BackButton", "TaskView");

			game.Click("SettingButton");	// back to Chinese for the other tests
			game.WaitFor("TitleTxt \"Settings\"");
			game.Click("btnLanguage");
			game.WaitFor("LanguageTogTxt \"English\"", 30);
			// The first toggle is 中文 again, which puts the shared game back in Chinese.
			game.Click("LanguageTog");
			game.Frames(3);
			Close("CloseForPlane", "SettingView");
		}

		/// <summary>J46: the help window opens from the HUD and closes with either of its buttons.</summary>
		[Fact]
		public void J46_HelpOpensAndCloses()
		{
			game.Click("HelpButton");
			game.WaitFor("HelpView");
			Close("btnClose", "HelpView");
			game.Click("HelpButton");
			game.WaitFor("HelpView");
			Close("CloseForPlane", "HelpView");
		}

		/// <summary>J47: the decree window shows t_anything 204/205 and the purchases left; a purchase is sent and its pushes shown;
		/// with none left the code refuses before sending.</summary>
		[Fact]
		public void J47_BuyDecreesUntilNoneLeft()
		{
			game.Click("AddShandianButton");
			string screen = game.WaitFor("TipText2 \"今日剩余购买次数：1\"");
			Assert.Contains("contentText(Clone) \"政令每10分钟恢复1点\"", screen);
			Assert.Contains("MoneyTxt1 \"50\"", screen);
			Assert.Contains("MoneyNum \"120\"", screen);

			game.Click("okButton");
			// One purchase at 50: 120 - 50 = 70, and one purchase is left at 0.
			screen = game.WaitFor("TipText2 \"今日剩余购买次数：0\"", 60);
			Assert.Contains("MoneyNum \"70\"", screen);
			Assert.Single(game.Requests<ReqBuyDecree>());

			game.Click("okButton");
			game.WaitFor("TextNotify \"今日购买次数已用完\"", 30);
			// Still one: with no purchases left, the refusal happens before sending.
			Assert.Single(game.Requests<ReqBuyDecree>());
			Close("FrameClose", "BuyEnergyView");
		}

		/// <summary>J56: the shield icon shows while ResPlayerInfo's deadline is ahead; its window counts down and lists t_anything 201.</summary>
		[Fact]
		public void J56_NewbieShieldShowsTimeLeft()
		{
			game.Click("NewbieBuffTip");
			string screen = game.WaitFor("titleText \"新手保护\"");
			// The countdown keeps moving, so only the hours and the tens of minutes are fixed.
			Assert.Matches("TimeText \"保护剩余时间：71:5\\d:\\d\\d\"", screen);
			Assert.Contains("TitleDesText \"保护效果\"", screen);
			Assert.Contains("contentText(Clone) \"主动攻击其他玩家会解除保护\"", screen);
			Close("okButton", "NewbieBuffView");
		}

		/// <summary>J48 with the store's lists left unanswered (this game's server has no reply for them): after the connecting mask's
		/// 15 s the code's notice "连接超时" shows and the mask hides.</summary>
		[Fact]
		public void J48_UnansweredStoreTimesOut()
		{
			game.Click("RechargeButton");
			// The two leading spaces match the indented node in the screen dump, not other text
			// that contains the name.
			Assert.Contains("  ConnectingService", game.WaitFor("Symbol", 60));
			// 450 frames made 15 s, so 900 frames is twice the mask's time.
			string screen = game.WaitFor("TextNotify \"连接超时\"", 900);
			Assert.DoesNotContain("  ConnectingService", screen);
			Assert.DoesNotContain("GameStore", screen);
		}

		/// <summary>J60: the GM panel sends the typed command split into command and parameters; an empty one is not sent.</summary>
		[Fact]
		public void J60_GmCommandIsSent()
		{
			game.Click("GMSendButton");
			game.Frames(3);
			Assert.Empty(game.Requests<ReqGM>());
			// The command and parameters are lowercased and split at the first space.
			game.Type("GMInput", "AddItem 5 100");
			game.Click("GMSendButton");
			game.Frames(10);
			ReqGM gm = game.Requests<ReqGM>().Single();
			Assert.Equal("additem", gm.commandType);
			Assert.Equal("5 100", gm.parameters);
			game.Type("GMInput", "Add Addison 5");	// parameters holding the command's name
			game.Click("GMSendButton");
			game.Frames(10);
			// Index 1, because the list still holds the first command.
			gm = game.Requests<ReqGM>()[1];
			Assert.Equal("add", gm.commandType);
			// Only the leading word is cut off, so the "add" inside "addison" stays in the
			// parameters.
			Assert.Equal("addison 5", gm.parameters);
		}
	}

	/// <summary>J48, in a game of its own: opening the store pushes the connecting mask's scene (ConnectingService), which stays on the
	/// scene stack, its mask hidden once the store's lists have come.</summary>
	public class StoreTests
	{
		/// <summary>The HUD's recharge button opens the store (an old-system window on WindowManager's popup layer) once the recharge packs
		/// and the mall goods have come; buying a pack orders its id, and as this host is no device the code's own path stops before the
		/// billing SDK with its message; the close button takes the store away; the add-gold button opens it on the mall goods, where a
		/// good that costs more diamonds than the player has is refused and one that he can pay is bought.</summary>
		[Fact]
		public void J48_StoreShowsPacksAndGoods_BuyingOrdersTheChosenPack()
		{
			// A game of its own, because store replies in the shared game would break the timeout
			// test.
			using (var game = new GameSession("Replies/login.json", "Replies/system-J48.json"))
			{
				game.LogIn("Tester");
				game.Click("RechargeButton");
				string screen = game.WaitFor("PayCardCell(Clone)");
				Assert.Single(game.Requests<ReqMallInfo>());
				Assert.Contains("scene ConnectingService loaded", game.Log);
				Assert.DoesNotContain("sceneName is null", game.Log);
				// The mask node is hidden once the lists have come, though its scene was loaded.
				Assert.DoesNotContain("  ConnectingService", screen);
				Assert.Contains("KaTitle \"60钻石\"", screen);
				Assert.Contains("KaTitle \"300钻石\"", screen);
				Assert.Contains("CostValue \"30\"", screen);

				game.Click("BtnBuy#2");
				// Twelve is the id the second pack orders.
				Assert.Equal(12, game.WaitForRequests<ReqRechargeToGame>().Single().goodsId);
				// Polls up to 60 frames and stops as soon as the message is logged.
				for (int i = 0; i < 60 && !game.Log.Contains("请在真机上调用支付SDK"); i++)
				{
					game.Frames(1);
				}
				Assert.Contains("请在真机上调用支付SDK", game.Log);

				game.Click("btnClose");
				game.Frames(2);
				Assert.DoesNotContain("GameStore", game.Screen());

				game.Click("AddMoneyButton");
				screen = game.WaitFor("ItemCell(Clone)");
				// Two by now, one for each time the store was opened.
				Assert.Equal(2, game.Requests<ReqPayItem>().Length);
				Assert.Contains("Cost \"80\"", screen);
				Assert.Contains("DesOld \"100\"", screen);
				Assert.Contains("DesItem \"今日还可购买3次\"", screen);

				game.Click("ItemCell(Clone)/BtnBuy");	// 200 of the 100 diamonds
				game.WaitFor("您的通宝不足，是否充值？", 30);
				game.Click("ImageBtnQuxiao");
				game.Click("ItemCell/BtnBuy");
				ReqBuyMerchandise buy = game.WaitForRequests<ReqBuyMerchandise>().Single();
				// The affordable good, id 1, bought once.
				Assert.Equal((1, 1), (buy.id, buy.count));
			}
		}
	}

	/// <summary>J57, in a game of its own run as on an iPhone (where CommentService opens its dialog): the ResComment that comes after
	/// login opens the rating dialog with its language id's text; its button sends ReqFinishComment.</summary>
	public class RatingTests
	{
		[Fact]
		public void J57_ResCommentOpensTheRatingDialog()
		{
			// The platform comes first and sets where the game thinks it runs.
			using (var game = new GameSession(UnityEngine.RuntimePlatform.IPhonePlayer, "Replies/login.json", "Replies/system-J57.json"))
			{
				game.LogIn("Tester");
				Assert.Contains("TextContent \"提示\"", game.WaitFor("PanelComment"));
				game.Click("ButtonYes");
				Assert.Single(game.WaitForRequests<ReqFinishComment>());
			}
		}
	}
}

using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>Issue 7: city buildings, interior affairs, soldiers and army (J17–J22), each from a fresh login with Replies/7-J17.json
	/// (main base with three buildings, a warehouse upgrade queued, two troops, three soldier types, occupied so redeem is offered)
	/// or Replies/7-J20.json (free to relocate: 600 tokens, no queue, not occupied).</summary>
	public class CityTests
	{
		private static GameSession OpenBuildings(string replies = "Replies/7-J17.json")
		{
			GameSession game = new GameSession(replies);
			game.LogIn("Tester");
			game.Click("BaseButton");
			game.WaitFor("CityOverviewView");
			game.Click("SkipButton");
			game.WaitFor("BuildingInterfaceView");
			return game;
		}

		/// <summary>J17 + redeem (J20): the city's screen shows its queued upgrade and resources; free redemption is sent and hides its button.</summary>
		[Fact]
		public void J17_CityShowsQueueAndRedeems()
		{
			using (GameSession game = OpenBuildings())
			{
				string screen = game.WaitFor("DuilieTitle \"Lv.1  仓库\"");
				Assert.Contains("DesText \"免费队列  1/2\"", screen);
				Assert.Contains("<color=#e3fffe>1200</color> <color=#e3fffe>/5000</color>", screen);
				Assert.Contains("ShuihuiText \"免费赎回\"", screen);
				game.Click("ShuhuiBtn");
				ReqShuhui req = game.WaitForRequests<ReqShuhui>().Single();
				Assert.Equal(EnumShuhuiType.free, req.type);
				game.Frames(10);
				Assert.DoesNotContain("ShuhuiBtn", game.Screen());
			}
		}

		/// <summary>J19 + J18: the tree lists the three buildings; the main city upgrade is sent and shows its countdown; the steel
		/// works' upgrade costs more than the player has, so only a notice shows.</summary>
		[Fact]
		public void J18_J19_TreeAndUpgrade()
		{
			using (GameSession game = OpenBuildings())
			{
				game.Click("BuildingInfoButton");
				string tree = game.WaitFor("BuildingTreeView");
				Assert.Contains("BuildingName \"钛钢厂\"", tree);
				Assert.Contains("BuildingName \"仓库\"", tree);
				game.Click("60001/BuildingButton");
				game.WaitFor("TitleText \"主城\"");
				game.Click("ShengjiButton");
				ReqUpgradeCityBuild req = game.WaitForRequests<ReqUpgradeCityBuild>().Single();
				Assert.Equal(1, req.cityId);
				Assert.Equal(60001, req.buildTechId);
				Assert.Equal(CityBuildHandleType.cityBuildUpgrade, req.type);
				Assert.Contains("NextLvText \"Lv. 2\"", game.WaitFor("ShengjiText \"立即完成\""));
				game.Click("BackButton");
				game.Frames(30);
				game.Click("60501/BuildingButton");
				Assert.Contains("ResNum \"<color=#FF0707>5000</color> /1200\"", game.WaitFor("TitleText \"钛钢厂\""));
				game.Click("ShengjiButton");
				game.WaitFor("TextNotify \"资源不足\"");
				Assert.Single(game.Requests<ReqUpgradeCityBuild>());
			}
		}

		/// <summary>J20: a free tax collection is sent and the fourth box fills; relocating to the branch base needs the typed
		/// confirmation (a wrong one only shows a notice) and then is sent.</summary>
		[Fact]
		public void J20_TaxAndRelocate()
		{
			using (GameSession game = new GameSession("Replies/7-J20.json"))
			{
				game.LogIn("Tester");
				game.Click("InteriorButton");
				Assert.Contains("JibinNum \"80\"", game.WaitFor("CityAddNumText \"+2\""));
				game.Click("ZhengshouButton");
				game.WaitForRequests<ReqTax>();
				game.WaitFor("JibinNum \"95\"");
				game.Click("QianchengTag");
				game.Frames(10);
				game.Click("XuanzeCityBtn");
				game.Click("CityBtn");
				game.Click("SelectBtn");
				game.Click("QianchengButton");
				game.Type("InputFieldSure", "迁城");
				game.Click("SureBtn");
				game.WaitFor("确认迁城\"");
				Assert.Empty(game.Requests<ReqQianCheng>());
				game.Type("InputFieldSure", "确认迁城");
				game.Click("SureBtn");
				Assert.Equal(2, game.WaitForRequests<ReqQianCheng>().Single().cityId);
			}
		}

		/// <summary>J21: from a troop of the city to its army screen and the draft screen; drafting with nothing chosen only shows a notice.</summary>
		[Fact]
		public void J21_DraftScreenChecksTheChoice()
		{
			using (GameSession game = OpenBuildings())
			{
				game.Click("TroopInfoButton");
				game.WaitFor("ArmyConfigView");
				game.Click("ZhengbingBtn");
				string draft = game.WaitFor("DraftSoldierView");
				Assert.Contains("NameText \"铁壁\"", draft);
				Assert.Contains("taigangTxt \"0/1200\"", draft);
				game.Click("DraftBtn");
				game.WaitFor("TextNotify \"当前无需征兵\"");
				Assert.Empty(game.Requests<ReqRecruitSoldier>());
			}
		}

		/// <summary>J22: trained soldiers show their stats and upgrade (sent, then counting down); zombies cost more coins than the player has.</summary>
		[Fact]
		public void J22_SoldierTypesUpgrade()
		{
			using (GameSession game = new GameSession("Replies/7-J17.json"))
			{
				game.LogIn("Tester");
				game.Click("ArmsButton");
				string screen = game.WaitFor("GJNum1 \"120 ↑20\"");
				Assert.Contains("LastName \"训练兵\"", screen);
				game.Click("Btn");
				ReqUpgradeSoldier req = game.WaitForRequests<ReqUpgradeSoldier>().Single();
				Assert.Equal(1, req.soldierType);
				Assert.Equal(SoldierEventHandleType.soldierUpgra, req.type);
				game.WaitFor("eventTitle \"升级中\"");
				game.Click("Type2Tag");
				game.WaitFor("LastName \"僵尸兵\"");
				game.Click("Btn");
				game.WaitFor("TextNotify \"金币不足\"");
				Assert.Single(game.Requests<ReqUpgradeSoldier>());
			}
		}
	}
}

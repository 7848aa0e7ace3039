using System.Linq;
using System.Text.RegularExpressions;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>City buildings, interior affairs, soldiers and army (J17–J23), each from a fresh login with Replies/city-J17.json
	/// (main base with three buildings, a warehouse upgrade queued, two troops with a cost limit of 6, three soldier types, occupied
	/// with an hour left to redeem with resources) or Replies/city-J20.json (free to relocate: 600 tokens, no queue, not occupied; black
	/// market open).</summary>
	public class CityTests
	{
		/// <summary>
		/// Logs in with city-J17.json and opens the buildings screen past the city overview. Extra
		/// reply files go after city-J17.json.
		/// </summary>
		private static GameSession OpenBuildings(params string[] more)
		{
			GameSession game = new GameSession(new[] { "Replies/city-J17.json" }.Concat(more).ToArray());
			game.LogIn("Tester");
			game.Click("BaseButton");
			game.WaitFor("CityOverviewView");
			game.Click("SkipButton");
			game.WaitFor("BuildingInterfaceView");
			return game;
		}

		/// <summary>J17 + redeem (J20): the city's screen shows its queued upgrade and resources; redemption sends the resources chosen
		/// on the sliders once they reach the amount (short of it, only a notice; past it, the slider stops; a slider moved again is
		/// limited by the others' amounts) and hides its button.</summary>
		[Fact]
		public void J17_CityShowsQueueAndRedeems()
		{
			using (GameSession game = OpenBuildings())
			{
				// The same snapshot carries the queue count and the resources asserted next.
				string screen = game.WaitFor("DuilieTitle \"Lv.1  仓库\"");
				Assert.Contains("DesText \"免费队列  1/2\"", screen);
				Assert.Contains("<color=#e3fffe>1200</color> <color=#e3fffe>/5000</color>", screen);
				Assert.Contains("ShuihuiText \"赎回\"", screen);
				game.Click("ShuhuiBtn");
				// Redemption needs 500 in all, and nothing is chosen yet.
				game.WaitFor("ContentText \"已选资源  <color=white>0</color>/500\"");
				// 300 is short of 500, so OK gives only the notice.
				game.Slide("SliderPanel/Slider", 300);
				game.Click("OkButton");
				game.WaitFor("TextNotify \"所选资源未达到赎回数量\"");
				// 300 + 250 passes 500, so the slider stops at 200 and the target is reported as
				// reached.
				game.Slide("SliderPanel/Slider#3", 250);
				game.WaitFor("TextNotify \"已达到赎回所需数量\"");
				game.Slide("SliderPanel/Slider", 250);	// a slider moved back counts the others' 200, not its own 300 twice
				// The total is now 250 + 250 = 500.
				game.Slide("SliderPanel/Slider#3", 250);
				game.WaitFor("ContentText \"已选资源  <color=white>500</color>/500\"");
				game.Click("OkButton");
				// The confirmation popup shows the resource chosen against its 800.
				game.WaitFor("ResNumText \"250<color=#32FFFE>/800</color>\"");
				game.Frames(10);	// the popup takes its buttons once it has opened (0.25 s)
				game.Click("okButton");
				ReqShuhui req = game.WaitForRequests<ReqShuhui>().Single();
				Assert.Equal(EnumShuhuiType.resource, req.type);
				// The four sliders in order: the first and third give 250 each, the rest 0.
				Assert.Equal(new[] { 250, 0, 250, 0 }, req.dataList.Select(d => d.num));
				game.Frames(10);
				// Once redemption is sent, the redeem button is gone.
				Assert.DoesNotContain("ShuhuiBtn", game.Screen());
			}
		}

		/// <summary>J17 before the city's buffs have come (Replies/city-J17-nobuffs.json): the lower panel shows the city's own durability
		/// and the overview its troops, with no forward slots.</summary>
		[Fact]
		public void J17_CityWithoutBuffs()
		{
			using (GameSession game = OpenBuildings("Replies/city-J17-nobuffs.json"))
			{
				// Without buffs, durability is the city's own 3000 with nothing added.
				game.WaitFor("NaijiuNum \"耐久 3000/3000\"");
				game.Click("ZonglanButton");
				game.WaitFor("BianzhiNumText \"前锋<color=white>  0</color>\"");
			}
		}

		/// <summary>J19 + J18: the tree lists the three buildings; the main city's details offer no removal (a main base building), its
		/// upgrade is sent and shows its countdown, ticking in the tree too, once however often the upgrade is announced; the steel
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
				// 60001 is the main city's id, and the request below must carry it as buildTechId.
				game.Click("60001/BuildingButton");
				Assert.DoesNotContain("RemoveButton", game.WaitFor("TitleText \"主城\""));
				game.Click("ShengjiButton");
				ReqUpgradeCityBuild req = game.WaitForRequests<ReqUpgradeCityBuild>().Single();
				Assert.Equal(1, req.cityId);
				Assert.Equal(60001, req.buildTechId);
				Assert.Equal(CityBuildHandleType.cityBuildUpgrade, req.type);
				string upgrading = game.WaitFor("ShengjiText \"立即完成\"");
				Assert.Contains("NextLvText \"Lv. 2\"", upgrading);
				Assert.Equal(10, Regex.Matches(upgrading, "TimeCell\\(Clone\\)").Count);	// the upgrade is announced twice: one set of cells
				game.Click("BackButton");
				game.Frames(30);
				string cell = "UpgradeImage\\s+BuildingShengjiBg\\s+TimeText \"00:(\\d\\d):(\\d\\d)\"\\s+lockImage\\s+LineItem";	// the main city, the tree's last cell
				Match left = Regex.Match(game.Screen(), cell);
				// Nine minutes are left when the tree is first read.
				Assert.Equal("09", left.Groups[1].Value);
				// Over 90 frames (about 3 s), the countdown should drop 3 s. For example, 09:58 to
				// 09:55 gives (9*60+58) - (9*60+55) = 3. The range 2 to 4 allows for a second
				// boundary on either side.
				game.Frames(90);
				Match later = Regex.Match(game.Screen(), cell);
				int ticked = int.Parse(left.Groups[1].Value) * 60 + int.Parse(left.Groups[2].Value) - int.Parse(later.Groups[1].Value) * 60 - int.Parse(later.Groups[2].Value);
				Assert.InRange(ticked, 2, 4);	// 3 s, one countdown
				game.Click("60501/BuildingButton");
				// The cost of 5000 shows red against the 1200 the player has.
				Assert.Contains("ResNum \"<color=#FF0707>5000</color> /1200\"", game.WaitFor("TitleText \"钛钢厂\""));
				game.Click("ShengjiButton");
				game.WaitFor("TextNotify \"资源不足\"");
				// Still only the main city's request; the refused upgrade sent nothing.
				Assert.Single(game.Requests<ReqUpgradeCityBuild>());
			}
		}

		/// <summary>J20: a free tax collection is sent and the fourth box fills; the black market trades steel for the crystal chosen
		/// on its slider; relocating to the branch base needs the typed confirmation (a wrong one only shows a notice) and then is sent.</summary>
		[Fact]
		public void J20_TaxAndRelocate()
		{
			using (GameSession game = new GameSession("Replies/city-J20.json"))
			{
				game.LogIn("Tester");
				game.Click("InteriorButton");
				Assert.Contains("JibinNum \"80\"", game.WaitFor("CityAddNumText \"+2\""));
				game.Click("ZhengshouButton");
				game.WaitForRequests<ReqTax>();
				// Collection raises the count from 80 to 95.
				game.WaitFor("JibinNum \"95\"");
				game.Click("HeishiTag");
				game.WaitFor("CurSelResName \"钛钢\"");
				game.Slide("SliderContent/SliderCellPanel(Clone)/Slider#2", 100);
				// 100 crystal is priced at 20 steel.
				Assert.Contains("CurSelResNum \"20\"", game.WaitFor("ResExchangeNum \"100\""));
				game.Click("ExchangeButton");
				ReqExchange exchange = game.WaitForRequests<ReqExchange>().Single();
				Assert.Equal(EnumResourceType.steel, exchange.type);
				Assert.Equal((EnumResourceType.crystal, 100), exchange.dataList.Select(d => (d.type, d.num)).Single());
				game.WaitFor("SteelNumText \"1180\"");
				game.Click("QianchengTag");
				game.Frames(10);
				game.Click("XuanzeCityBtn");
				game.Click("CityBtn");
				game.Click("SelectBtn");
				game.Click("QianchengButton");
				// A wrong confirmation text. The notice then quotes the words needed, and no
				// request is sent.
				game.Type("InputFieldSure", "迁城");
				game.Click("SureBtn");
				game.WaitFor("确认迁城\"");
				Assert.Empty(game.Requests<ReqQianCheng>());
				game.Type("InputFieldSure", "确认迁城");
				game.Click("SureBtn");
				// 2 is the branch base chosen above.
				Assert.Equal(2, game.WaitForRequests<ReqQianCheng>().Single().cityId);
			}
		}

		/// <summary>J21: from a troop of the city to its army screen and the draft screen; drafting with nothing chosen only shows a notice;
		/// the amount chosen on the hero's slider is priced and sent, and the troop then shows as drafting.</summary>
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
				// Nothing is chosen yet, so 0 of the 1200 steel is used.
				Assert.Contains("taigangTxt \"0/1200\"", draft);
				game.Click("DraftBtn");
				game.WaitFor("TextNotify \"当前无需征兵\"");
				Assert.Empty(game.Requests<ReqRecruitSoldier>());
				game.Slide("Slider", 40);
				// 40 soldiers cost 400 steel, 10 each.
				Assert.Contains("taigangTxt \"400/1200\"", game.WaitFor("draftNum \"兵力 40\""));
				game.Click("DraftBtn");
				ReqRecruitSoldier req = game.WaitForRequests<ReqRecruitSoldier>().Single();
				Assert.Equal((1, 11, 1), (req.cityId, req.troopId, req.type));
				Assert.Equal((501L, 40), req.info.Select(i => (i.heroId, i.count)).Single());
				game.WaitFor("NumText \"部队征兵中\"");
			}
		}

		/// <summary>J23: in configuring, the idle hero dragged from the list onto the middle slot is sent and shown; one that would pass
		/// the city's cost limit only shows a notice; in swapping, the first troop's hero dragged onto the second troop is sent.</summary>
		[Fact]
		public void J23_AssignHeroesByDragging()
		{
			using (GameSession game = OpenBuildings())
			{
				game.Click("TroopInfoButton");
				// The troop starts at cost 3 of the limit 6.
				game.WaitFor("costNum \"COST  3/6\"");
				game.Click("PeizhiBtn");
				game.Drag("Content/Item_Cell(Clone)#3", "ArmyConfigPanel2/squad(Clone)");
				ReqHeroShangzhen req = game.WaitForRequests<ReqHeroShangzhen>().Single();
				Assert.Equal((1, 0, 2, true, 503L), (req.cityId, req.armyId, req.squadId, req.flag, req.heroId));
				// The dragged hero adds 2, giving 5 of 6.
				game.WaitFor("costNum \"COST  5/6\"");
				game.Drag("Content/Item_Cell(Clone)#2", "ArmyConfigPanel3/squad(Clone)");
				// This hero would pass 6, so only the notice shows and no second request goes out.
				game.WaitFor("TextNotify \"超出统率上限\"");
				Assert.Single(game.Requests<ReqHeroShangzhen>());
				// Clicking the backdrop closes the configuring panel.
				game.Click("BG(Mask)");
				game.Click("HuanhuanBtn");
				game.WaitFor("CostText \"COST  2/6\"");
				game.Drag("HeorInfo/HeroIcon#1", "HeorInfo/HeroIcon#5");
				// The swap's request can come some frames after the drag, so this polls up to 60
				// frames for the second request.
				for (int i = 0; i < 60 && game.Requests<ReqHeroShangzhen>().Length < 2; i++) game.Frames(1);
				// The first request came from configuring, so the last one is the swap's.
				req = game.Requests<ReqHeroShangzhen>().Last();
				Assert.Equal((1, 1, 2, true, 501L), (req.cityId, req.armyId, req.squadId, req.flag, req.heroId));
			}
		}

		/// <summary>J22: trained soldiers show their stats and upgrade (sent, then counting down); zombies cost more coins than the player has.</summary>
		[Fact]
		public void J22_SoldierTypesUpgrade()
		{
			// Opens the arms screen straight after login, without the buildings screen.
			using (GameSession game = new GameSession("Replies/city-J17.json"))
			{
				game.LogIn("Tester");
				game.Click("ArmsButton");
				// Attack 120, with 20 more after the upgrade.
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
				// The zombie upgrade was refused, so only the first request exists.
				Assert.Single(game.Requests<ReqUpgradeSoldier>());
			}
		}
	}
}

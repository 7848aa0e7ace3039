using System;
using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>One logged-in game for the map jobs (Replies/login.json + Replies/map.json + Replies/map-more.json); each test
	/// leaves tiles the others do not look at.</summary>
	public sealed class WorldMapGame : IDisposable
	{
		/// <summary>
		/// xUnit builds one fixture for all tests of the class and runs them in no fixed order.
		/// Each test therefore uses its own tiles and must not rely on another's state.
		/// </summary>
		public readonly GameSession Game = new GameSession("Replies/login.json", "Replies/map.json", "Replies/map-more.json");
		public readonly string City;

		public WorldMapGame()
		{
			// LogIn's result is kept as City for the tests.
			City = Game.LogIn("Tester");
		}

		public void Dispose() => Game.Dispose();
	}

	/// <summary>Main city HUD (J07), region map (J08), tile menu (J09), galaxy map (J10), give up a tile (J12), bookmarks (J14).</summary>
	public class WorldMapTests : IClassFixture<WorldMapGame>
	{
		private readonly GameSession game;
		private readonly WorldMapGame fixture;

		public WorldMapTests(WorldMapGame fixture)
		{
			this.fixture = fixture;
			game = fixture.Game;
		}

		/// <summary>J07: the HUD shows the player of ResPlayerInfo, and the resources of the resourseNotice that follows login; the
		/// switch between the player and the resources works again after it has closed the function panel.</summary>
		[Fact]
		public void J07_HudShowsPlayerAndNoticedResources()
		{
			// 1500 comes from the resourseNotice sent after login, not from ResPlayerInfo. Waiting
			// for it makes sure that notice has been applied.
			string hud = game.WaitFor("<color=#e3fffe>1500</color>");
			Assert.Contains("NameText \"<color=#96ebf8>名字</color>  <color=#e3fffe>Tester</color> \"", hud);
			Assert.Contains("<color=#e3fffe>710</color> <color=#e3fffe>/6000</color>", hud);
			Assert.Contains("LocationNum \"10,12\"", hud);
			game.Click("DisplayButton");
			game.Frames(20);
			game.Click("SwitchInfoButton");	// closes the function panel and shows the resources instead of the player
			game.Frames(30);
			Assert.DoesNotContain("PlayInfoPanel", game.Screen());
			game.Click("SwitchInfoButton");	// enabled again after its half second, as the function panel's button is
			game.Frames(5);
			Assert.Contains("PlayInfoPanel", game.Screen());
		}

		/// <summary>J08: the map around the main city asks the server for its tiles and shows the cities and buildings sent.</summary>
		[Fact]
		public void J08_MapShowsTheSentTiles()
		{
			string map = game.WaitFor("tile_8,15");
			ReqMapRefresh req = game.Requests<ReqMapRefresh>().First();
			Assert.Equal(1001, req.userId);
			// The asked rectangle must contain the main city at 10,12.
			Assert.True(req.rectPoint.leftTop.x <= 10 && req.rectPoint.rightBottom.y >= 12);
			Assert.Contains("maptile_13,13", map);
			Assert.Contains("titleText \"Base\"", map);
			Assert.Contains("titleText \"Outpost B\"", map);
		}

		/// <summary>J09: tapping two tiles asks for their details and shows name, owner, output, garrison and the owner's actions.</summary>
		[Fact]
		public void J09_TileMenuShowsTheTappedTile()
		{
			game.WaitFor("maptile_13,13");
			game.Click("maptile_13,13");
			string other = game.WaitFor("locationValue \"13,13\"");
			Assert.Contains("groundName \"Lv.2 晶矿\"", other);
			Assert.Contains("typeText \"<color=#32FFFE>Tester</color>\"", other);
			Assert.Contains("typeText \"+80/h\"", other);
			Assert.Contains("zhanLing", other);
			// 13,13 belongs to the player but is not the steel mine, so it offers no give-up
			// button.
			Assert.DoesNotContain("giveupButton", other);

			game.Click("maptile_10,12");
			string city = game.WaitFor("locationValue \"10,12\"");
			Assert.Contains("groundName \"Base\"", city);
			Assert.Contains("paiQian", city);
			// TakeLast: other tests in the shared session may already have asked for tile details.
			Assert.Equal(new[] { 13, 10 }, game.Requests<ReqTiledDetailInfo>().TakeLast(2).Select(r => r.point.x));
		}

		/// <summary>J12: giving up my steel mine asks for confirmation, sends ReqFangQiTiled, and the tile then offers to cancel it.</summary>
		[Fact]
		public void J12_GiveUpATile()
		{
			game.WaitFor("maptile_12,12");
			game.Click("maptile_12,12");
			game.WaitFor("locationValue \"12,12\"");
			game.Click("giveupButton");
			string confirm = game.WaitFor("tipText \"放弃后该地块将不再属于你，是否确认放弃？\"");
			Assert.Contains("sureText \"坐标：12,12\"", confirm);
			// Nothing is sent before the confirmation is accepted.
			Assert.Empty(game.Requests<ReqFangQiTiled>());
			game.Frames(15);	// the popup's opening tween
			game.Click("okButton");
			game.Frames(15);
			ReqFangQiTiled sent = game.Requests<ReqFangQiTiled>().Single();
			// isCancel false marks a give-up, not the cancelling of one.
			Assert.Equal((12, 12, false), (sent.point.x, sent.point.y, sent.isCancel));

			game.Click("maptile_12,12");
			Assert.Contains("btn_cancelfangqi", game.WaitFor("Text \"取消放弃\""));
		}

		/// <summary>J10: the galaxy map names the planets and lists my places; a coordinate off the map is refused with a notice, a good
		/// one jumps there and opens its tile menu.</summary>
		[Fact]
		public void J10_GalaxyMapJumpsToACoordinate()
		{
			game.WaitFor("maptile_13,13");
			game.Click("WorldMapButton");
			string galaxy = game.WaitFor("SatelliteMapsView");
			Assert.Contains("StarText \"天枢\"", galaxy);
			Assert.Contains("StarText \"天璇\"", galaxy);
			Assert.Contains("LocText \"Base\"", galaxy);
			Assert.Contains("LocPosText \"(10,12)\"", galaxy);
			Assert.Single(game.Requests<ReqMoonMap>());

			// An x of 2000 is off the map. The view stays open and shows the notice.
			game.Type("xInput", "2000");
			game.Click("okButton");
			Assert.Contains("SatelliteMapsView", game.WaitFor("TextNotify \"坐标超出范围\""));

			game.Type("xInput", "13");
			game.Type("yInput", "13");
			game.Click("okButton");
			string menu = game.WaitFor("locationValue \"13,13\"");
			Assert.Contains("groundName \"Lv.2 晶矿\"", menu);
			game.Frames(30);
			// After the jump, the galaxy map closes.
			Assert.DoesNotContain("SatelliteMapsView", game.Screen());
		}

		/// <summary>J14: a tile is bookmarked from its menu and listed with the server's other bookmark; one is renamed, the other
		/// deleted, and a bookmark's coordinate jumps back to its tile.</summary>
		[Fact]
		public void J14_Bookmarks()
		{
			game.WaitFor("maptile_13,13");
			game.Click("maptile_13,13");
			game.WaitFor("locationValue \"13,13\"");
			game.Click("markButton");
			string modify = game.WaitFor("TitleTxt \"添加标记\"");
			Assert.Contains("PointTxt \"13,13\"", modify);
			game.Type("InputFieldMarkName", "Rich mine");
			game.Click("SureBtn");
			game.WaitFor("TextNotify \"标记成功\"");

			game.Click("CollectionButton");
			string list = game.WaitFor("MarkName \"Outpost B\"");
			Assert.Contains("MarkName \"Rich mine\"", list);
			game.Click("ModifyBtn");
			game.WaitFor("TitleTxt \"修改标记\"");
			game.Type("InputFieldMarkName", "Crystal field");
			game.Click("SureBtn");
			game.Frames(20);
			// The second delete button belongs to Outpost B, the bookmark sent with remove below.
			game.Click("DelBtn#2");
			game.Frames(20);
			var sent = game.Requests<ReqMapMark>();
			// The order of the requests is the order of the actions. modify carries the new name,
			// not the old one.
			Assert.Equal(new[] { DataHandleType.add, DataHandleType.modify, DataHandleType.remove }, sent.Select(r => r.handleType));
			Assert.Equal(new[] { "Rich mine", "Crystal field", "Outpost B" }, sent.Select(r => r.markInfo.name));
			// sent[0] is the add, made from the menu of tile 13,13.
			Assert.Equal((13, 13), (sent[0].markInfo.pos.x, sent[0].markInfo.pos.y));

			game.Click("maptile_10,12");
			game.WaitFor("locationValue \"10,12\"");
			game.Click("CollectionButton");
			game.WaitFor("MarkName \"Outpost B\"");
			game.Click("PointTxt#3");
			game.WaitFor("locationValue \"8,15\"");
		}
	}

	/// <summary>A logged-in second leader of union 7 with two bases and two troops (Replies/map-forces.json over the map of WorldMapGame).</summary>
	public sealed class WorldMapForcesGame : IDisposable
	{
		public readonly GameSession Game = new GameSession("Replies/login.json", "Replies/map.json", "Replies/map-forces.json");

		public WorldMapForcesGame()
		{
			Game.LogIn("Tester");
			Game.WaitFor("titleText \"Fort North\"");	// the map's tiles are in
		}

		public void Dispose() => Game.Dispose();
	}

	/// <summary>The map with the player's own forces: marches (J11), map buildings (J13), union map marks (J15), city overview (J16).</summary>
	public class WorldMapForcesTests : IClassFixture<WorldMapForcesGame>
	{
		private readonly GameSession game;

		public WorldMapForcesTests(WorldMapForcesGame fixture)
		{
			game = fixture.Game;
		}

		/// <summary>J15: a second leader marks a tile for the union leaving the name empty – CreateUnionMarkComponent names the mark after
		/// the tile – and declares war on the union of another's outpost from its menu; the union's marks sent back are listed on the
		/// galaxy map.</summary>
		[Fact]
		public void J15_UnionMarkWithEmptyNameTakesTheTileName()
		{
			game.Click("maptile_13,13");
			game.WaitFor("locationValue \"13,13\"");
			game.Click("unionMarkButton");
			// With the name left empty, the mark takes the tile's name: the target text without
			// its "目标：" prefix.
			string create = game.WaitFor("TargTxt \"目标：晶矿Lv.2\"");
			Assert.Contains("InputFieldName []", create);
			game.Frames(15);
			game.Click("SureBtn");
			game.Frames(15);
			ReqHandlerUnionMark sent = game.Requests<ReqHandlerUnionMark>().Single();
			Assert.Equal(("晶矿Lv.2", 13, 13, false), (sent.markName, sent.point.x, sent.point.y, sent.isCancel));
			game.Click("maptile_8,15");
			game.WaitFor("locationValue \"8,15\"");
			game.Click("declareWar");
			game.Frames(15);
			game.Click("okButton");
			// 9 is the union that owns the outpost at 8,15.
			Assert.Equal(9, game.WaitForRequests<ReqDeclareWar>().Single().unionId);

			game.Click("WorldMapButton");
			game.WaitFor("SatelliteMapsView");
			game.Click("UnionLocaBtn");
			string marks = game.WaitFor("LocText \"Rally\"");
			Assert.Contains("LocText \"晶矿Lv.2\"", marks);
			Assert.Contains("LocPosText \"(8,15)\"", marks);
			game.Click("SatelliteMaps");
			game.Frames(30);
		}

		/// <summary>J11: occupying a tile opens the dispatch screen with the base and its two troops; a tile beyond the march limit is
		/// refused; the first troop is sent to the crystal mine and its march shows beside another player's, with their countdowns; it is
		/// followed from the HUD queue and recalled.</summary>
		[Fact]
		public void J11_SendATroopOnAMarchAndRecallIt()
		{
			game.Click("maptile_16,10");
			game.WaitFor("locationValue \"16,10\"");
			game.Click("zhanLing");
			string paibing = game.WaitFor("FortressTitle \"Base\"");
			Assert.Contains("TroopNum \"2/2\"", paibing);
			Assert.Contains("NameText \"铁壁\"", paibing);
			Assert.Contains("NameText \"疾风\"", paibing);
			Assert.Equal(2, paibing.Split("TroopStatusText \"待命\"").Length - 1);
			game.Click("TroopInfoButton#2");
			// The distance from the base at 10,12 to 16,10 is √(6² + 2²) = √40 ≈ 6.3, over the
			// march limit of 5.
			Assert.Contains("juliNum \"6.3\"", game.WaitFor("ButtonChuzheng"));
			game.Click("ButtonChuzheng");
			game.WaitFor("TextNotify \"行军距离不能超过5\"");

			game.Click("maptile_13,13");
			game.WaitFor("locationValue \"13,13\"");
			game.Click("zhanLing");
			game.WaitFor("FortressTitle \"Base\"");
			game.Click("TroopInfoButton");
			// 13,13 is √(3² + 1²) ≈ 3.2 away, inside the limit.
			Assert.Contains("xingjunshijianNum \"00:00:02\"", game.WaitFor("mudidizuobiao \"<color=#34f7f4>晶矿Lv.2</color>  (13,13)\""));
			game.Click("ButtonChuzheng");
			ReqMarchEvent sent = game.WaitForRequests<ReqMarchEvent>().Single();
			Assert.Equal((1, 10, 12, 13, 13, MarchHandleType.mapExpedition), (sent.troopId, sent.startPoint.x, sent.startPoint.y, sent.endPoint.x, sent.endPoint.y, sent.type));
			// 2000 between start and end is the two seconds shown as 00:00:02 above.
			Assert.Equal(2000, sent.endTime - sent.startTime);
			string marches = game.WaitFor("QueneTitle \"铁壁\"");
			// The minute's last digit and the seconds are left open, so the checks hold however
			// long the run has taken.
			Assert.Matches("remainTime \"00:5\\d:\\d\\d\"", marches);
			Assert.Matches("remainTime \"01:5\\d:\\d\\d\"", marches);
			// Two flags: the player's own march and the other player's.
			Assert.Equal(2, marches.Split("marchFlag(Clone)").Length - 1);

			game.Click("QueneCell(Clone)");
			string info = game.WaitFor("LocationT \"13,13\"");
			Assert.Contains("TroopStatusText \"出征中\"", info);
			game.Click("chetuiButton");
			game.WaitFor("contentText \"部队正在行军，确定撤退吗？\"");
			game.Frames(15);
			game.Click("okButton");
			// Polls up to 60 frames for the recall instead of waiting a fixed time.
			for (int i = 0; i < 60 && game.Requests<ReqMarchEvent>().Length < 2; i++) game.Frames(1);
			ReqMarchEvent recall = game.Requests<ReqMarchEvent>().Last();
			// The recall refers to the march by its event id 601 and runs back from 13,13 to the
			// base at 10,12.
			Assert.Equal((601L, 13, 13, 10, 12, MarchHandleType.mapRetreat), (recall.eventId, recall.startPoint.x, recall.startPoint.y, recall.endPoint.x, recall.endPoint.y, recall.type));
		}

		/// <summary>J13: my steel mine offers a branch base and a fort; the branch base is refused (the tile is not ringed by my land),
		/// the fort's costs are listed, and building it with a name sends ReqBuildCommand; the fort then stands on its tile. The fort
		/// North at 15,10 is dismantled from its details (entered through its building interface) after a confirmation.</summary>
		[Fact]
		public void J13_BuildAFortOnMyMine()
		{
			game.Click("maptile_12,12");
			game.WaitFor("locationValue \"12,12\"");
			game.Click("BuildButton");
			game.WaitFor("yaoSaiTitleText \"要塞\"");
			game.Click("fenCheng");
			// The branch base needs the tile to be ringed by the player's land, which the mine at
			// 12,12 is not.
			game.WaitFor("buildCityTipText \"请首先将该区域与你的领地相连/或将相邻区域先占领\"");
			game.Click("closeButton");
			game.Frames(20);
			game.Click("yaoSai");
			string info = game.WaitFor("TitleText \"建造(要塞)\"");
			Assert.Contains("ResNum \"<color=white>1000</color> /1500\"", info);
			Assert.Contains("00:10:00", info);
			// Opening the cost screen sends nothing. Only the named build does.
			Assert.Empty(game.Requests<ReqBuildCommand>());
			game.Click("ShengjiButton");
			// The fort's coordinate is shown as floats.
			game.WaitFor("coordText \"要塞坐标：(12.0, 12.0)\"");
			game.Type("nameInputField", "Fort South");
			game.Frames(15);
			game.Click("okButton");
			ReqBuildCommand sent = game.WaitForRequests<ReqBuildCommand>().Single();
			// 140000 is the fort's config id. The dismantle below sends the same id.
			Assert.Equal((1, 12, 12, 140000, MapBuildHandleType.handlebuild, "Fort South"), (sent.starId, sent.point.x, sent.point.y, sent.buildCId, sent.type, sent.name));
			Assert.Contains("titleText \"Fort North\"", game.WaitFor("titleText \"Fort South\""));
			game.Click("maptile_12,12");
			Assert.Contains("groundName \"Fort South\"", game.WaitFor("locationValue \"12,12\""));

			game.Click("maptile_15,10");
			game.WaitFor("locationValue \"15,10\"");
			game.Click("BuildButton");
			game.WaitFor("BuildingName \"Fort North\"");
			game.Click("BuildingInfoButton");
			game.WaitFor("dismantleButtonText \"拆除\"");
			game.Click("dismantleButton");
			Assert.Contains("dismantleTipText \"拆除后建筑将消失\"", game.WaitFor("dismantleSureText \"确定拆除\""));
			game.Frames(15);
			game.Click("okButton");
			// Polls up to 60 frames for the dismantle request, which comes after the build's.
			for (int i = 0; i < 60 && game.Requests<ReqBuildCommand>().Length < 2; i++) game.Frames(1);
			ReqBuildCommand dismantle = game.Requests<ReqBuildCommand>().Last();
			Assert.Equal((1, 15, 10, 140000, MapBuildHandleType.handledismantle), (dismantle.starId, dismantle.point.x, dismantle.point.y, dismantle.buildCId, dismantle.type));
			// Two back buttons are needed: one leaves the details, the other the building
			// interface.
			game.Click("TopPanel/BackButton");
			game.WaitFor("BuildingName \"Fort North\"");
			game.Click("PanelTop/BackButton");
			game.Frames(30);
			Assert.DoesNotContain("BuildingInterfaceView", game.Screen());
		}

		/// <summary>J16: the city overview shows the main base with its two troops, and the outposts' group opens to the fort.</summary>
		[Fact]
		public void J16_CityOverviewListsMyBases()
		{
			game.Click("BaseButton");
			string bases = game.WaitFor("CityTypeText \"兵站\"");
			Assert.Contains("TitleText \"我的基地\"", bases);
			Assert.Contains("CityNameText \"Base\"", bases);
			// The two troops of the main base.
			Assert.Equal(2, bases.Split("TroopItem(Clone)").Length - 1);
			game.Click("Button#2");
			string fort = game.WaitFor("CityNameText \"Fort North\"");
			Assert.Contains("LocationText \"(15,10)\"", fort);
			game.Click("BackButton");
			game.Frames(30);
		}
	}
}

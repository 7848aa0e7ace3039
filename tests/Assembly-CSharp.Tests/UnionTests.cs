using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>The union jobs from the main city HUD, against Replies/union-*.json.</summary>
	public class UnionTests
	{
		/// <summary>J49: a player without a union: the union button opens the join screen; the union list shows the two unions of
		/// ResUnionList and applying to the first sends its id; a union without a name is refused with the code's prompt; a named one
		/// is created and the union home opens.</summary>
		[Fact]
		public void J49_JoinListApplyAndCreate()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-J49.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("JoinUnionView");
				// The join view is given these frames before its popup is clicked.
				game.Frames(10);
				game.Click("thirdPopView");
				game.Click("JoinUnionTog");
				string screen = game.WaitFor("UnionName \"Blue\"");
				Assert.Contains("UnionName \"Red\"", screen);
				Assert.Contains("UnionMember \"12/30\"", screen);
				Assert.Contains("StarName \"天璇\"", screen);
				// The union list is asked for exactly once, even though the join tab was clicked.
				Assert.Single(game.Requests<ReqUnionList>());
				game.Click("UnionCell(Clone)/JoinBtn");
				game.Frames(5);
				Assert.Equal(9001, game.Requests<ReqApplyIntoUnion>().Single().unionId);

				game.Click("CreatUnionTog");
				game.Frames(5);
				game.Click("CreattBtn");
				game.WaitFor("TextNotify \"请输入联盟名称\"", 30);
				// This is checked before a name is typed, so the Single below counts only the
				// request for the named union.
				Assert.Empty(game.Requests<ReqCreatUnion>());
				game.Type("InputFieldUnionName", "Iron");
				game.Click("CreattBtn");
				screen = game.WaitFor("UnionNameTxt \"Iron\"");
				Assert.Equal("Iron", game.Requests<ReqCreatUnion>().Single().name);
				Assert.DoesNotContain("JoinUnionView", screen);
				game.Frames(10);
				// Contains, not Single: the check is only that the new union's id, 9100, is among
				// the unions whose info was asked for.
				Assert.Contains(9100, game.Requests<ReqUnionInfo>().Select(r => r.unionId));
			}
		}

		/// <summary>J50: a member's union button opens the union home and asks its data (ReqUnionInfo, then ReqUnionLog for the own
		/// union): name, leader, members, level and experience against t_union, notice, bonuses and the log newest first; donating
		/// nothing is refused with the code's prompt; the sliders' amounts (hydrogen held to a third of the stock) are donated and
		/// the experience of ResUnionDonate shows.</summary>
		[Fact]
		public void J50_UnionHomeShowsInfoLogAndDonates()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				string screen = game.WaitFor("NoticeContenTxt \"Hold the line\"");
				Assert.Contains("UnionNameTxt \"Red\"", screen);
				Assert.Contains("LeaderNameTxt \"Tester\"", screen);
				Assert.Contains("NumTxt \"3/25\"", screen);
				Assert.Contains("UnionLvTxt \"Lv.2\"", screen);
				Assert.Contains("contributeTxt \"1000/2000\"", screen);
				Assert.Contains("resAddTxt11 \"5.00%\"", screen);
				// Single: opening the home asks for its info once, for the player's own union
				// 9001.
				Assert.Equal(9001, game.Requests<ReqUnionInfo>().Single().unionId);
				screen = game.WaitFor("Bob joined the union", 30);
				// The log is newest first, so the later entry "Carol became an officer" is listed
				// above "Bob joined the union".
				Assert.True(screen.IndexOf("Carol became an officer") < screen.IndexOf("Bob joined the union"), screen);
				Assert.Equal(9001, game.Requests<ReqUnionLog>().Single().unionId);

				game.Click("contributeBtn");
				game.Frames(10);
				game.Click("btn1");
				game.WaitFor("TextNotify \"请选择要捐献的资源\"", 30);
				// Donating with both sliders at zero sends nothing.
				Assert.Empty(game.Requests<ReqUnionDonate>());
				game.Slide("Slider1", 300);
				game.Slide("Slider3", 250);
				// Slider3 is moved to 250, but the amount shown is 133, held to a third of the
				// hydrogen stock. The request below carries this held amount, not the slider's.
				screen = game.WaitFor("ResValue3 \"133\"", 10);
				Assert.Contains("ResValue1 \"300\"", screen);
				Assert.Contains("CunionContuibuteTxt \"4\"", screen);
				game.Click("btn1");
				ReqUnionDonate donated = game.WaitForRequests<ReqUnionDonate>().Single();
				Assert.Equal((300, 0, 133, 0), (donated.steel, donated.crystal, donated.h2, donated.water));
				// The experience from ResUnionDonate is added on top: 1000 + 100 = 1100 of 2000.
				game.WaitFor("contributeTxt \"1100/2000\"", 30);
			}
		}

		/// <summary>J51: the members of ResUnionMemberList in the model's order (job first, then power); the leader opens Bob's detail
		/// from his name, which offers appoint and kick; kicking asks first and then sends Bob's id.</summary>
		[Fact]
		public void J51_MembersInOrderAndKickOne()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json", "Replies/union-J51.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("NoticeContenTxt \"Hold the line\"");
				game.Click("UnionMemberBtn");
				string screen = game.WaitFor("UserName \"Bob\"");
				int me = screen.IndexOf("UserName \"Tester\""), carol = screen.IndexOf("UserName \"Carol\""), dave = screen.IndexOf("UserName \"Dave\""), bob = screen.IndexOf("UserName \"Bob\"");
				// "> 0" also rules out IndexOf's -1 for a missing name. The order Tester, Carol,
				// Dave, Bob is job first, then power.
				Assert.True(me > 0 && carol > me && dave > carol && bob > dave, screen);
				Assert.Contains("WorkTxt \"官员\"", screen);
				Assert.Single(game.Requests<ReqUnionMemberList>());

				// Bob is the fourth name in the order asserted above.
				game.Click("memberCell(Clone)/UserName#4");
				screen = game.WaitFor("DetailUserName \"Bob\"");
				Assert.Equal(2002, game.Requests<ReqPowerDetail>().Single().userId);
				Assert.Contains("PutoutBtnTxt \"踢出联盟\"", screen);
				Assert.Contains("SetJobBtnTxt \"任命\"", screen);
				game.Click("PutoutBtn");
				game.WaitFor("contentText \"确定将该成员踢出联盟吗？\"", 30);
				// The frames give any request time to go out: kicking must wait for the
				// confirmation's OK.
				game.Frames(30);
				Assert.Empty(game.Requests<ReqKickoutUnion>());
				game.Click("thirdPopView(Clone)/bgImage/okButton");
				game.Frames(30);
				Assert.Equal(2002, game.Requests<ReqKickoutUnion>().Single().userId);
			}
		}

		/// <summary>J54: the relations of ResRelationshipList (friendly Blue, hostile Black); an empty search sends nothing; searching
		/// Blue asks its id by name and visits its home.</summary>
		[Fact]
		public void J54_DiplomacyRelationsAndSearchByName()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json", "Replies/union-J54.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("NoticeContenTxt \"Hold the line\"");
				game.Click("UnionWaiJiaoBtn");
				string screen = game.WaitFor("UnionName \"Black\"");
				// Blue, the friendly union, is listed before Black, the hostile one.
				Assert.True(screen.IndexOf("UnionName \"Blue\"") < screen.IndexOf("UnionName \"Black\""), screen);
				Assert.Contains("RelationTxt \"友好\"", screen);
				Assert.Contains("RelationTxt \"敌对\"", screen);
				Assert.Equal(9001, game.Requests<ReqRelationshipList>().Single().unionId);

				game.Click("SearchBtn");
				game.Frames(5);
				// Searching with an empty field sends no request.
				Assert.Empty(game.Requests<ReqUnionWithName>());
				game.Type("InputFieldSearch", "Blue");
				game.Click("SearchBtn");
				game.Frames(30);
				Assert.Equal("Blue", game.Requests<ReqUnionWithName>().Single().unionName);
				// Contains: the player's own union, 9001, was asked for earlier in this session,
				// so Blue's 9002 is only one of the ids.
				Assert.Contains(9002, game.Requests<ReqUnionInfo>().Select(r => r.unionId));
			}
		}

		/// <summary>J52: the leader's management screen lists the applications of ApplyUserNotice; accepting Frank sends his id with
		/// yes; inviting with an empty name sends nothing, a typed name is sent; the leader has no quit tab, disbanding asks first,
		/// then sends ReqBreakUnion and leaves him without a union. A plain member has only the quit tab: quitting asks, is sent and
		/// closes the union home.</summary>
		[Fact]
		public void J52_ManagementApplicationsInvitesDisbandAndQuit()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json", "Replies/union-J52.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("NoticeContenTxt \"Hold the line\"");
				game.Click("UnionMgrBtn");
				string screen = game.WaitFor("UserName \"Grace\"");
				Assert.Contains("UserName \"Frank\"", screen);
				Assert.Contains("shengwang \"650\"", screen);
				game.Click("ApplyCell(Clone)/AgreeBtn");
				game.Frames(10);
				ReqAgreeUserIntoUnion agreed = game.Requests<ReqAgreeUserIntoUnion>().Single();
				Assert.Equal(2005, agreed.userId);
				Assert.True(agreed.isAgree);

				// screen is the one captured when the management screen opened, before any tab was
				// switched.
				Assert.DoesNotContain("QuitTag", screen);
				game.Click("InviteTag");
				game.Frames(5);
				game.Click("InvitePanel/SearchBtn");
				game.Frames(5);
				Assert.Empty(game.Requests<ReqInviteUserIntoUnion>());
				game.Type("InvitePanel/InputFieldSearch", "Heidi");
				game.Click("InvitePanel/SearchBtn");
				Assert.Equal("Heidi", game.WaitForRequests<ReqInviteUserIntoUnion>().Single().userName);

				game.Click("BreakTag");
				game.Frames(5);
				game.Click("BreakBtn");
				game.WaitFor("contentText \"确定解散联盟吗？\"", 30);
				game.Frames(10);
				// Disbanding sends nothing until the confirmation's OK.
				Assert.Empty(game.Requests<ReqBreakUnion>());
				game.Click("thirdPopView(Clone)/bgImage/okButton");
				Assert.Single(game.WaitForRequests<ReqBreakUnion>());
				game.Frames(30);
				// After disbanding, the union button leads to the join screen again, as for a
				// player without a union.
				Assert.DoesNotContain("UnionMainView", game.Screen());
				game.Click("UnionButton");
				game.WaitFor("JoinUnionView");
			}
			// A fresh session with union-J52-member.json added, which makes the player a plain
			// member of the same union.
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json", "Replies/union-J52.json", "Replies/union-J52-member.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("NoticeContenTxt \"Hold the line\"");
				game.Click("UnionMgrBtn");
				// A plain member's management screen opens on the quit tab, with no apply or
				// disband tab.
				string screen = game.WaitFor("quitTipContent");
				Assert.DoesNotContain("BreakTag", screen);
				Assert.DoesNotContain("ApplyTag", screen);
				game.Click("QuitBtn");
				game.WaitFor("contentText \"确定退出联盟吗？\"", 30);
				game.Frames(10);
				Assert.Empty(game.Requests<ReqQuitUnion>());
				game.Click("thirdPopView(Clone)/bgImage/okButton");
				Assert.Single(game.WaitForRequests<ReqQuitUnion>());
				game.Frames(30);
				Assert.DoesNotContain("UnionMainView", game.Screen());
			}
		}

		/// <summary>J53: the union's territory: the fortress types of t_guard (occupyType 1) strongest first, counted from ResTerritory,
		/// and its fortresses with their t_npcCityInfo names; ticking a type the union holds none of changes nothing, unticking
		/// Lv.2 hides its two fortresses; the occupied players tab asks ResOccupiedUser and lists both.</summary>
		[Fact]
		public void J53_TerritoryByTypeAndOccupiedPlayers()
		{
			using (var game = new GameSession("Replies/login.json", "Replies/social-player.json", "Replies/union-member.json", "Replies/union-J50.json", "Replies/union-J53.json"))
			{
				game.LogIn("Tester");
				game.Click("UnionButton");
				game.WaitFor("NoticeContenTxt \"Hold the line\"");
				game.Click("UnionShengWangBtn");
				string screen = game.WaitFor("UnionName \"天关要塞\"");
				Assert.Single(game.Requests<ReqTerritory>());
				Assert.Contains("UnionName \"北辰要塞\"", screen);
				Assert.Contains("StarName \"天璇\"", screen);
				Assert.Contains("CoordTxt \"93,94\"", screen);
				int lv2 = screen.IndexOf("LvTxt \"Lv.2\""), lv1 = screen.IndexOf("LvTxt \"Lv.1\""), outpost = screen.IndexOf("TypeName \"月前站\"");
				Assert.True(lv2 > 0 && lv1 > lv2 && outpost > lv1, screen);
				// Split gives one part more than there are occurrences, so this asserts that
				// "TypeNum \"1\"" appears exactly once.
				Assert.Equal(1, screen.Split("TypeNum \"1\"").Length - 1);
				Assert.Contains("TypeNum \"2\"", screen);
				Assert.Contains("CoordTxt \"95,96\"", screen);

				// The third type is one the union holds none of, so ticking it leaves the list as
				// it was.
				game.Click("TypeCell(Clone)/TypeToggle#3");
				game.Frames(5);
				Assert.Contains("UnionName \"天关要塞\"", game.Screen());
				// The types are listed strongest first, so the first toggle is Lv.2.
				game.Click("TypeCell(Clone)/TypeToggle#1");
				game.Frames(5);
				screen = game.Screen();
				Assert.DoesNotContain("UnionName \"天关要塞\"", screen);
				Assert.DoesNotContain("CoordTxt \"95,96\"", screen);	// both Lv.2 fortresses
				Assert.Contains("UnionName \"北辰要塞\"", screen);

				game.Click("UnionUnderTog");
				screen = game.WaitFor("UserName \"Judy\"");
				Assert.Contains("UserName \"Ivan\"", screen);
				Assert.Contains("CoordTxt \"20,21\"", screen);
				// The occupied players tab replaces the fortress list.
				Assert.DoesNotContain("UnionCityPanel", screen);
				Assert.Single(game.WaitForRequests<ReqOccupiedUser>());
			}
		}
	}
}

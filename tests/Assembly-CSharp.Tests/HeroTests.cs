using System.Linq;
using Message;
using Xunit;

namespace GameTests
{
	/// <summary>The hero jobs from the start, the server stand-in answering from Replies/login.json, hero-player.json (the player's
	/// four heroes, recruit packs, skills) and the job's hero-*.json.</summary>
	public class HeroTests
	{
		private static GameSession LoggedIn(params string[] replies)
		{
			// The job's files come last, so their entries replace those of login.json and
			// hero-player.json.
			var game = new GameSession(new[] { "Replies/login.json", "Replies/hero-player.json" }.Concat(replies).ToArray());
			game.LogIn("Tester");
			return game;
		}

		/// <summary>J24 + J25: the HUD's hero button lists the heroes with their t_herolist names; a card opens the hero's details,
		/// whose lock button sends ReqLockOrUnlockHero for that hero, and the answer shows it locked.</summary>
		[Fact]
		public void J24_J25_HeroListShowsTheHeroesAndLockSendsTheChosenHero()
		{
			using (var game = LoggedIn("Replies/hero-J25.json"))
			{
				game.Click("HerosButton");
				string list = game.WaitFor("HeroCardItem(Clone)");
				Assert.Contains("NameText \"铁壁\"", list);
				Assert.Contains("NameText \"疾风\"", list);
				game.Click("HeroCardItem(Clone)");
				Assert.Contains("ProtectText \"保护\"", game.WaitFor("HeroInfoView"));
				// The "(+0.00)" part is the bonus the screen adds to the base attack of 100.
				Assert.Contains("AttackNum \"100<color=#00FF60> (+0.00)</color>\"", game.Screen());
				game.Click("ProtectButton");
				// At most 30 frames (1 second) for the server's answer to reach the screen.
				Assert.Contains("ProtectText \"取消保护\"", game.WaitFor("取消保护", 30));
				ReqLockOrUnlockHero sent = game.Requests<ReqLockOrUnlockHero>().Single();
				Assert.Equal(1, sent.heroId);
				Assert.True(sent.@lock);
			}
		}

		/// <summary>J26: the encyclopedia lists the heroes of the chosen pack (t_recruit.weight_common); ten draws of the coin pack cost more than the player's 50 coins (refused, nothing sent); one draw and the
		/// free draw of the second pack send the chosen pack and show the drawn hero; with auto-decompose set, a drawn 3-star hero
		/// is decomposed for skill exp; choosing the third decompose level (tab 3, 1-star heroes) sends that level.</summary>
		[Fact]
		public void J26_RecruitSendsTheChosenPackAndAutoDecomposes()
		{
			using (var game = LoggedIn("Replies/hero-J26.json"))
			{
				game.Click("RecruitButton");
				// Ten draws cost 400, more than the player's 50 coins, so MultBtn must be refused.
				Assert.Contains("MultMoneyTxt \"400\"", game.WaitFor("BagCell(Clone)"));
				game.Click("HeroTjBtn");
				string pool = game.WaitFor("HeroTujianView", 30);
				// The encyclopedia follows the pack's t_recruit.weight_common, which leaves 铁壁
				// out.
				Assert.True(pool.Contains("NameText \"疾风\"") && pool.Contains("NameText \"夜枭\"") && !pool.Contains("NameText \"铁壁\""), pool);
				game.Click("HeroTujianView/BackButton");
				game.Click("MultBtn");
				// The refusal shows at once as a notice, with no request sent.
				Assert.Contains("TextNotify \"金币不足\"", game.Screen());
				game.Click("OnceBtn");
				Assert.Contains("NameText \"灰烬\"", game.WaitFor("HeroCell(Clone)", 30));
				game.Click("RecruitHeroView/BackButton");
				// "#2" is the second pack; the frames let its panel open before FreeBtn.
				game.Click("bagBg#2");
				game.Frames(3);
				game.Click("FreeBtn");
				game.Frames(10);
				game.Click("AutoFjTog");
				game.Click("bagBg");
				game.Frames(3);
				game.Click("OnceBtn");
				Assert.Contains("FenjieTxt \"已分解\"", game.WaitFor("已分解", 30));
				// Only the first two recruit requests are checked, one draw from each pack. The
				// auto-decompose draw sends a third.
				Assert.Equal(new[] { (1L, true), (2L, true) }, game.Requests<ReqRecruitHeroNew>().Take(2).Select(r => (r.bagUId, r.isOnce)));
				// Hero 5, the 3-star hero drawn with auto-decompose on, is the only one
				// decomposed.
				Assert.Equal(new long[] { 5 }, game.Requests<ReqBreakHeroForExp>().Single().heroIds);
				game.Click("LevButton");
				game.Frames(2);
				Assert.Contains("3TagTxt \"分解一星\"", game.Screen());
				game.Click("3Tag");
				game.Frames(10);
				// Turning AutoFjTog on sends level 1. Tab 3 then sends level 3.
				Assert.Equal(new[] { (true, 1), (true, 3) }, game.Requests<ReqSetFJSatus>().Select(r => (r.isAutoFj, r.autoLev)));
			}
		}

		/// <summary>J28: from the skill tab, a hero dragged onto the decompose screen shows its skill; from a hero's details, decomposing
		/// its skill: the first hero's skill (t_skill base 102) is in the player's pool already (refused, nothing sent); the second
		/// hero's is decomposed once confirmed, ReqBreakHeroForSkill carries that hero.</summary>
		[Fact]
		public void J28_DecomposeSendsTheChosenHero()
		{
			using (var game = LoggedIn("Replies/hero-J28.json"))
			{
				game.Click("HerosButton");
				game.WaitFor("HeroCardItem(Clone)");
				game.Click("skillButton");
				game.Click("obtainSkill");
				game.WaitFor("DecomposeSkillView", 30);
				// "#2" drags the second hero card.
				game.Drag("HerosCardsContent/heroCard(Clone)#2", "selectedDropPanel");
				Assert.Contains("skillNameText \"<color=#32A8FFFF>铁壁阵</color>\"", game.Screen());
				game.Click("DecomposeSkillView/BackButton");
				game.Click("heroButton");
				game.Click("HeroCardItem(Clone)");
				game.WaitFor("HeroInfoView");
				game.Click("ChaijieSkill");
				game.Frames(5);
				game.Click("leftButton");
				// The first hero's skill (base 102) is in the pool already, so only a notice
				// shows.
				Assert.Contains("TextNotify \"该技能已拆解过\"", game.Screen());
				game.Frames(10);
				game.Click("closeButton");
				game.Frames(10);
				game.Click("RightButton");
				game.WaitFor("HeroName \"疾风\"", 30);
				game.Click("ChaijieSkill");
				game.Frames(5);
				game.Click("leftButton");
				game.WaitFor("DecomposeSkillView", 30);
				game.Click("decomposeButton");
				Assert.Contains("contentText \"是否拆解技能\"", game.WaitFor("是否拆解技能", 15));
				// Nothing may be sent while the confirmation is still open.
				Assert.Empty(game.Requests<ReqBreakHeroForSkill>());
				game.Frames(10);
				game.Click("okButton");
				game.Frames(10);
				Assert.Equal(2, game.Requests<ReqBreakHeroForSkill>().Single().heroId);
			}
		}

		/// <summary>J29: a hero dragged from the list is chosen; auto-select finds no 1-star hero (refused); with the 3-star filter it
		/// adds the two 3-star heroes but not the one that has learned a second skill (Replies/hero-J29.json); their decomposition
		/// with the dragged one for skill exp is paid in coins.</summary>
		[Fact]
		public void J29_ObtainSkillExpSendsTheSelectedHeroes()
		{
			using (var game = LoggedIn("Replies/hero-J26.json", "Replies/hero-J29.json"))
			{
				game.Click("HerosButton");
				game.WaitFor("HeroCardItem(Clone)");
				game.Click("skillButton");
				game.Click("obtainSkillExp");
				game.WaitFor("ObtainSkillExpView", 30);
				// The third card is the dragged hero, sent along with the auto-selected ones.
				game.Drag("HerosCardsContent/heroCard(Clone)#3", "selectedDropPanel");
				game.Click("autoSelectButton");
				Assert.Contains("TextNotify \"没有可选择的武将\"", game.Screen());
				game.Click("qualityButton");
				game.Click("quality3");
				game.Click("autoSelectButton");
				game.Click("goldButton");
				game.Frames(10);
				ReqBreakHeroForExp sent = game.Requests<ReqBreakHeroForExp>().Single();
				// Sorted, since the order of selection is not under test: the dragged hero plus
				// the two 3-star heroes.
				Assert.Equal(new long[] { 2, 3, 4 }, sent.heroIds.OrderBy(id => id));
				Assert.Equal(EnumPayType.gold, sent.type);
			}
		}

		/// <summary>J30: researching a skill with no hero chosen sends nothing; the two heroes dragged onto the chosen area are sent
		/// with the skill (ReqReserchSkill) and the research rate shows the server's answer; a hero's open second skill slot lists
		/// the skills to learn: the one it has already is refused, the other is learned (ReqStudyHeroSkill with hero, slot and skill).</summary>
		[Fact]
		public void J30_ResearchNeedsHeroesAndStudySendsTheChosenSkill()
		{
			using (var game = LoggedIn("Replies/hero-J30.json"))
			{
				game.Click("HerosButton");
				game.WaitFor("HeroCardItem(Clone)");
				game.Click("skillButton");
				game.Frames(5);
				// "#3" is the third skill cell, the skill with base 102.
				game.Click("skillCell(Clone)/skillImage#3");
				game.Frames(10);
				game.Click("rightButton");
				game.WaitFor("YanJiuSkillView", 30);
				game.Click("yanJiuButton");
				game.Frames(5);
				// With no hero chosen, research sends nothing.
				Assert.Empty(game.Requests<ReqReserchSkill>());
				game.Drag("HerosCardsContent/heroCard(Clone)", "selectedDropPanel");
				game.Drag("HerosCardsContent/heroCard(Clone)#2", "selectedDropPanel");
				Assert.Contains("已选择：</color>2/", game.Screen());
				game.Click("yanJiuButton");
				// WaitForRequests, because the request can reach the server some frames after the
				// screen changes.
				ReqReserchSkill research = game.WaitForRequests<ReqReserchSkill>().Single();
				Assert.Equal(new long[] { 1, 4 }, research.heroIds);
				Assert.Equal(102, research.baseId);
				// 90% comes from the server's answer in hero-J30.json, not from the client.
				game.WaitFor("studyPercentNum \"90%\"", 30);
				game.Click("YanJiuSkillView/BackButton");
				game.Frames(10);
				game.Click("heroButton");
				game.Click("HeroCardItem(Clone)#2");
				game.WaitFor("HeroInfoView");
				game.Click("SecondSkill");
				game.WaitFor("StudySkillListView", 30);
				// The second listed skill is one the hero has already, so only a notice shows.
				game.Click("skillCell(Clone)/skillImage#2");
				Assert.Contains("TextNotify \"已学习\"", game.Screen());
				game.Click("skillCell(Clone)/skillImage");
				game.Frames(10);
				game.Click("leftButton");
				game.Frames(5);
				ReqStudyHeroSkill sent = game.Requests<ReqStudyHeroSkill>().Single();
				// Hero 2, its second slot, skill 101.
				Assert.Equal((2L, 2, 101), (sent.heroId, sent.skillPos, sent.baseId));
			}
		}
	}
}

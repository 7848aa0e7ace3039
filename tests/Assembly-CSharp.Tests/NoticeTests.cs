using System.IO;
using Xunit;

namespace GameTests
{
	/// <summary>J44: the notices of the notice file (NoticeUrl of the server list) in the player's language, opened from the login screen; the
	/// first is shown. Closed, then opened again from the HUD once the server pushes new notices.</summary>
	public class NoticeTests
	{
		/// <summary>
		/// The indexes are out of order (2, 1, 3) so the sort by index is tested, and the English
		/// entry must be filtered out.
		/// </summary>
		private const string NoticeFile = "{\"Notice\": ["
			+ "{\"index\": 2, \"languageStr\": \"chinese\", \"title\": \"新区开放\", \"content\": \"星际二区今日开放\"},"
			+ "{\"index\": 1, \"languageStr\": \"chinese\", \"title\": \"停服维护\", \"content\": \"今晚十点停服维护一小时\"},"
			+ "{\"index\": 3, \"languageStr\": \"english\", \"title\": \"Maintenance\", \"content\": \"Down at ten\"}]}";

		[Fact]
		public void LoginNoticeButtonListsTheNoticesOfTheLanguageAndShowsTheFirst()
		{
			using (GameSession game = new GameSession("Replies/login.json", "Replies/notice-J44.json"))
			{
				// Written into the served folder before anything asks for it; the notice button
				// downloads this file.
				File.WriteAllText(Path.Combine(game.Served, "notice.json"), NoticeFile);
				game.WaitFor("TextServer \"星际一区\"");
				game.Click("AnnouncementPanel");
				string screen = game.WaitFor("ContentText \"今晚十点停服维护一小时\"");	// the first one is shown
				// Only text after AnnouncementView counts, so matching names elsewhere on the
				// screen are ignored.
				screen = screen.Substring(screen.IndexOf("AnnouncementView"));
				Assert.Contains("TitleText \"公告\"", screen);
				int first = screen.IndexOf("AnnouncementText \"停服维护\""), second = screen.IndexOf("AnnouncementText \"新区开放\"");
				// Checks > 0, not >= 0: the cut text starts with AnnouncementView, so a missing
				// notice (-1) fails here.
				Assert.True(first > 0 && second > first, screen);	// both notices of the language, sorted by index
				Assert.DoesNotContain("Maintenance", screen);	// not the player's language

				game.Click("FrameCloseBtn");
				game.Frames(30);
				game.LogIn();
				game.WaitFor("NoticeButtonTip");	// the server pushed an AnnouncementNotice
				// Changed text, so the reopened view can only show it after a fresh download.
				File.WriteAllText(Path.Combine(game.Served, "notice.json"), NoticeFile.Replace("一小时", "两小时"));
				game.Click("NoticeButton");	// downloads the notices again; the closed view no longer answers that
				game.WaitFor("ContentText \"今晚十点停服维护两小时\"");
				game.Frames(5);	// the game goes on
				// The first view is already closed and must not react to the second download.
				Assert.DoesNotContain("MissingReferenceException", game.Log);
			}
		}
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TitleTests
	{
		const int C_MENU_MAIN_I = 0;
		const int C_MENU_TITLE_I = 3;
		const int C_MENU_INTRO_I = 5;

		// The dump's lines of the objects named so that are drawn (active and not hidden).
		static string[] Shown(string dump, string name)
		{
			return dump.Split('\n').Where(l => l.StartsWith("obj \"" + name) && !l.TrimEnd().EndsWith("hidden")).ToArray();
		}

		[Fact]
		public void IntroPlaysItsPanelsAndATapAfterASecondSkipsToTheTitle()
		{
			Play play = new Play();
			string d = play.Run("wait 0.5", "dump");
			Assert.Equal(C_MENU_INTRO_I, c.woldmap_menu_state_log);
			Assert.Contains("clip=\"Audio/bg/1\"", d);
			Assert.Single(Shown(d, "intro1("));
			Assert.Empty(Shown(d, "intro2("));
			// The title's creatures are made already; they wait behind the intro, not over it.
			string[] units = Shown(d, "char_").Concat(Shown(d, "mon_")).ToArray();
			Assert.Equal(11, units.Length);
			Assert.All(units, l => Assert.DoesNotMatch(@"world=\([^,]+,[^,]+,-", l));

			// Too early: the tap is not taken.
			play.Run("tap 480 320", "wait 0.1");
			Assert.Equal(C_MENU_INTRO_I, c.woldmap_menu_state_log);

			// Each panel's text stays three seconds, then the next panel comes over it.
			d = play.Run("wait 3", "dump intro");
			Assert.Single(Shown(d, "intro2("));
			Assert.Empty(Shown(d, "intro3("));

			d = play.Run("tap 480 320", "wait 0.1", "dump");
			Assert.Equal(C_MENU_TITLE_I, c.woldmap_menu_state_log);
			Assert.Contains("clip=\"Audio/bg/2\"", d);
			Assert.Empty(Shown(d, "intro"));
			Assert.Single(Shown(d, "title_logo("));
			Assert.Empty(Shown(d, "title_unit("));

			// The creatures' backdrops come one by one, every half second, each with its creature's
			// sound (the first two 25, the next two 11).
			d = play.Run("wait 1", "dump");
			int n1 = Shown(d, "title_unit(").Length;
			Assert.Contains("clip=\"Audio/ef/25\"", d);
			d = play.Run("wait 1", "dump");
			int n2 = Shown(d, "title_unit(").Length;
			Assert.Contains("clip=\"Audio/ef/11\"", d);
			Assert.InRange(n1, 1, 3);
			Assert.InRange(n2 - n1, 1, 3);
			Assert.Equal(12, Shown(play.Run("wait 5", "dump title_unit"), "title_unit(").Length);
		}

		// A save made by the game itself: castle 0 built three times (level 4), which opens castle 1.
		static string SavedGame()
		{
			return Play.Saved(() => {
				c.gold = 100000;
				for (int i = 0; i < 3; i++) {
					c.castle_enable_build_b[0] = true;
					c.Castle_build_levelup(0);
				}
			});
		}

		[Fact]
		public void HelpTurnsItsPagesOnceASecondAndPlayShowsTheBuiltCastles()
		{
			Play play = new Play(SavedGame());
			play.Run("wait 1.2", "tap 480 320", "wait 1");
			Assert.Equal(C_MENU_TITLE_I, c.woldmap_menu_state_log);

			// Help (bottom left) slides the first page in; there is no previous page.
			string d = play.Run("tap 120 70", "wait 1", "dump help");
			SpriteAni_menu_help help = GameObject.Find("help(Clone)").GetComponent<SpriteAni_menu_help>();
			Assert.Equal(320, help.distance_y);
			Assert.Equal(0, help.texture_i);
			Assert.Equal(2, Shown(d, "btn(").Length);

			// Next (right), and a second tap within the second is not taken.
			play.Run("tap 900 320", "wait 0.3", "tap 900 320", "wait 0.3");
			Assert.Equal(1, help.texture_i);
			play.Run("wait 0.5", "tap 900 320", "wait 0.1");
			Assert.Equal(2, help.texture_i);
			play.Run("wait 1", "tap 60 320", "wait 0.1");
			Assert.Equal(1, help.texture_i);
			Assert.Equal(3, Shown(play.Run("dump help"), "btn(").Length);

			// Close returns to the title; Play then goes to the map.
			play.Run("tap 480 40", "wait 1");
			Assert.Equal(-320, help.distance_y);
			d = play.Run("tap 480 190", "wait 1", "dump");
			Assert.Equal(C_MENU_MAIN_I, c.woldmap_menu_state_log);
			Assert.Contains("clip=\"Audio/bg/3\"", d);

			// The map stands at its start, so each castle is at its own place, drawn by its level.
			Assert.Equal(c.bg_start_x, c.bg_distance_x);
			Assert.Equal(c.bg_start_y, c.bg_distance_y);
			string[] castles = d.Split(new[] { "\nobj " }, System.StringSplitOptions.None)
				.Where(o => o.Contains("SpriteAni_UI_map:") && o.Contains(" ani_state=9 ") && !o.Split('\n')[0].TrimEnd().EndsWith("hidden")).ToArray();
			Assert.Equal(2, castles.Length);
			int[] level = { 4, 1 };
			for (int i = 0; i < 2; i++) {
				Assert.Contains(string.Format("world=({0},{1},", c.Castle_get_x(i), c.Castle_get_y(i)), castles[i]);
				Assert.Matches(" ani_i=" + (level[i] - 1) + " ", castles[i]);
			}
		}
	}
}

using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The world map's castle guide, castle upgrade, tax and downgrade notice, and saved progress,
	/// through the real scenes on prefs files the game's own save code wrote.
	/// </summary>
	public class MapTests
	{
		// Intro skipped after its 1 s, then the title's play button.
		static readonly string[] to_map = { "wait 1.5", "tap 480 320", "wait 2", "tap 480 190", "wait 3" };
		// Press and release on castle 0 (screen 240,160 on a new map).
		static readonly string[] open_castle_0 = { "down 240 160", "wait 0.2", "up 240 160", "wait 0.5" };
		const string C_UPGRADE = "tap 780 230";	// guide on the right (castles 0..9)
		const string C_CLOSE = "tap 870 450";
		const string C_YES = "tap 397 330";
		const string C_OK = "tap 495 330";


		/// <summary>
		/// Whether the dump shows an object with this script in this ani_state, drawn.
		/// </summary>
		static bool Shown(string dump, string script, int state)
		{
			string[] l = dump.Split('\n');
			for (int i = 1; i < l.Length; i++)
				if (l[i].StartsWith("  " + script + ":") && l[i].Contains(" ani_state=" + state + " "))
					return !l[i - 1].TrimEnd().EndsWith("hidden");
			return false;
		}

		[Fact]
		public void TapOnCastleOpensGuideDragScrollsAndDragOntoCastleDoesNot()
		{
			Play play = new Play();
			play.Run(to_map);
			// No popup is open: none of its text lines show on the map.
			Assert.DoesNotContain("TextMesh", play.Run("dump txt_post"));

			// A drag that ends on the castle: the map is at its left end, so the castle stays.
			string d = play.Run("down 100 160", "move 170 160", "move 240 160", "up 240 160", "wait 0.5", "dump SpriteAni_UI_map");
			play.Run("wait 1.5");	// the drag's inertia and its 0.5 s hold on castle taps run out
			Assert.True(Shown(d, "SpriteAni_UI_map", 9));
			Assert.False(Shown(d, "SpriteAni_UI_map", 5));

			play.Run(open_castle_0);
			d = play.Run("dump SpriteAni_UI_map", "dump num_map_score");
			Assert.True(Shown(d, "SpriteAni_UI_map", 5));
			Assert.True(Shown(d, "SpriteAni_UI_map", 14));	// the castle's name
			// build fee 100 (castle 0, level 1) on the guide's first counter
			Assert.Contains("char_n=1", d.Substring(d.IndexOf("world=(761,370")));
			Assert.Equal(100u, c.Castle_Upgrade_fee(0));

			d = play.Run(C_CLOSE, "wait 0.5", "dump SpriteAni_UI_map");
			Assert.False(Shown(d, "SpriteAni_UI_map", 5));

			// The web build's mouse: the release is seen, so the same press opens the guide.
			Play.Map().IsWeb = true;
			play.Run(open_castle_0);
			Assert.True(Shown(play.Run("dump SpriteAni_UI_map"), "SpriteAni_UI_map", 5));
			play.Run(C_CLOSE, "wait 0.5");
			Play.Map().IsWeb = false;

			// A drag to the left scrolls the map to the right.
			play.Run("down 700 300", "move 600 300", "move 500 300", "up 500 300", "wait 1");
			Assert.True(c.bg_distance_x > c.bg_start_x + 100);
		}

		[Fact]
		public void UpgradeSpendsTheFeeRaisesTheLevelAndSavesThenAsksForABattle()
		{
			string prefs = Play.Saved(() => { c.gold = 350; c.castle_build_level_n[0] = 3; c.castle_enable_build_b[0] = true; });
			Play play = new Play(prefs);
			play.Run(to_map);
			play.Run(open_castle_0);
			play.Run(C_UPGRADE, "wait 0.5");
			Assert.Equal(1, Play.Map().popup_i);		// confirm
			string d = play.Run(C_YES, "wait 0.5", "dump SpriteAni_UI_map");

			Assert.Equal(50u, c.gold);			// 300 at level 3 on the first ten castles
			Assert.Equal(4, c.castle_build_level_n[0]);
			Assert.False(c.castle_enable_build_b[0]);
			Assert.Equal(1, c.castle_build_level_n[1]);	// level 4 opens the next castle
			Assert.Contains("ani_state=9 ani_i=3 ", d);	// castle 0 drawn at level 4

			// Not won again yet: the upgrade asks for a battle first.
			play.Run(open_castle_0);
			play.Run(C_UPGRADE, "wait 0.5");
			Assert.Equal(3, Play.Map().popup_i);

			// Saved: a restart loads it.
			new Play(File.ReadAllText(play.prefs_s));
			c.Load_UserFile();
			Assert.Equal(50u, c.gold);
			Assert.Equal(4, c.castle_build_level_n[0]);
			Assert.Equal(1, c.castle_build_level_n[1]);
		}

		[Fact]
		public void DowngradeNoticeAndTaxAfterTheFifthWinCountCreditedOnce()
		{
			// A lost battle marked castle 5 (level 3) for a downgrade; the win count stands at 4.
			string prefs = Play.Saved(() => {
				for (int i = 0; i < 6; i++) c.castle_build_level_n[i] = (i < 5) ? 4 : 3;
				c.castle_downgrade_flag_i = 5;
				c.menu_downgrade_popup_notice_b = true;
				c.win_cnt = 4;
				c.gold = 10;
			});
			Play play = new Play(prefs);
			// Back from a won battle, as Main_Game leaves it (Run_LoadLevel(1, 0)).
			c.last_win_i = 1;
			c.menu_state_reserved2 = 0;
			string d = play.Run("wait 1", "dump txt_post", "dump map");

			Assert.Equal(2, c.castle_build_level_n[5]);
			Assert.True(c.castle_downgraded_flag_b[5]);
			Word_downgrade w = new Word_downgrade();
			w.GetWord_ready(2);
			Assert.Contains("text=\"= " + w.CastleTitleName(5) + " =\"", d);
			Assert.Contains("text=\"" + w.GetWord_by_line(1) + "\"", d);
			// the camera moved to castle 5 (x 1590 at scroll 0): it stands 300 from the left edge
			Assert.Equal(1590f - 300f, c.bg_distance_x - c.bg_start_x);

			// Tax of all castles, at their levels after the downgrade.
			uint tax = 0;
			for (int i = 0; i < 6; i++) tax += c.Castle_get_tax(i);
			Assert.Equal((int)tax, c.last_tax_n);
			Assert.Equal(8, Play.Map().popup_i);
			play.Run(C_OK, "wait 0.5");
			Assert.Equal(10u + tax, c.gold);

			new Play(File.ReadAllText(play.prefs_s));
			c.Load_UserFile();
			Assert.Equal(10u + tax, c.gold);
			Assert.Equal(2, c.castle_build_level_n[5]);
		}

		[Fact]
		public void ProgressSurvivesARestartAndAFreshStartIsANewGame()
		{
			Play play = new Play();
			play.Run(to_map);
			Assert.Equal(1, c.castle_build_level_n[0]);
			Assert.False(c.castle_enable_build_b[0]);
			Assert.Equal(0, c.castle_build_level_n[1]);
			Assert.Equal(0u, c.gold);
			Assert.Contains("_AQSSDFW0", File.ReadAllText(play.prefs_s));

			string prefs = Play.Saved(() => {
				c.gold = 1234; c.score = 5678; c.win_cnt = 7; c.cur_hero_exp = 400;
				c.castle_build_level_n[0] = 5; c.castle_build_level_n[1] = 2; c.castle_enable_build_b[1] = true;
				c.our_level[0] = 3; c.hero_skill_level[5] = 2;
			});
			play = new Play(prefs);
			play.Run(to_map);
			Assert.Equal(1234u, c.gold);
			Assert.Equal(5678u, c.score);
			Assert.Equal(7u, c.win_cnt);
			Assert.Equal(5, c.castle_build_level_n[0]);
			Assert.Equal(2, c.castle_build_level_n[1]);
			Assert.True(c.castle_enable_build_b[1]);
			Assert.Equal(3, c.our_level[0]);
			Assert.Equal(2, c.hero_skill_level[5]);
			string d = play.Run("dump SpriteAni_UI_map");
			Assert.Contains("ani_state=9 ani_i=4 ", d);	// castle 0 drawn at level 5
			Assert.Contains("ani_state=9 ani_i=1 ", d);	// castle 1 at level 2
		}
	}
}

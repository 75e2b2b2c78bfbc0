using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class FightTests
	{
		// A battle past the first one (no tutorial), from a save written by the game itself.
		static Main_Game Battle(out Play play)
		{
			play = new Play(Play.Saved(() => c.win_cnt = 1));
			play.Run(Play.map_to_battle);
			play.Run("wait 3");		// the ready text runs out
			Main_Game game = Play.Game();
			Assert.Equal(1, Play.Field<int>(game, "game_state"));
			Assert.False(Play.Field<bool>(game, "tutorial_b"));
			return game;
		}


		static string Tap(Rect r)
		{
			return "tap " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2);
		}

		// The active letter pan showing ch.
		static int Pan(Main_Game game, char ch)
		{
			GameObject[] pan_obj = Play.Field<GameObject[]>(game, "pan_obj");
			SpriteAni_Pan_text[] pan_txt_sp = Play.Field<SpriteAni_Pan_text[]>(game, "pan_txt_sp");
			for (int i = 0; i < pan_obj.Length; i++)
				if (pan_obj[i].active && pan_txt_sp[i].char_n + 'a' == ch)
					return i;
			return -1;
		}

		[Fact]
		public void TheBookGivesAWordAWrongPanIsRefusedAndTheRightOrderGradesIt()
		{
			Main_Game game = Battle(out Play play);
			play.Run("tap 255 120", "wait 0.3");	// an ant: 20 creator points spent
			Assert.Equal(80, (int)c.cur_cp);

			play.Run("tap 480 20", "wait 0.3");		// the magic book
			string word_s = Play.Field<string>(game, "word_s");
			Assert.True(Play.Field<bool>(game, "word_typing_b"));
			Assert.NotEqual("", Play.Field<TextMesh>(game, "ui_ballon_txt_kor_tm").text);
			SpriteAni_UI[] pan_sp = Play.Field<SpriteAni_UI[]>(game, "pan_sp");

			// A pan out of order: the cross, and the word waits for its first letter.
			int wrong_i = -1;
			for (int i = 1; i < word_s.Length && wrong_i < 0; i++)
				if (word_s[i] != word_s[0])
					wrong_i = Pan(game, word_s[i]);
			play.Run(Tap(pan_sp[wrong_i].hit_r), "wait 0.1");
			Assert.Equal(0, game.last_key_ch_i);
			Assert.True(GameObject.Find("pan_ef_2(Clone)") != null);

			foreach (char ch in word_s)
				play.Run(Tap(pan_sp[Pan(game, ch)].hit_r), "wait 0.1");
			// Well inside the time: awesome, its score and 30 creator points (up to the max).
			Assert.Equal(3, Play.Field<int>(game, "last_word_effect_n"));
			Assert.Equal(50u, c.score);
			Assert.Equal(c.max_cp, c.cur_cp, 0);
		}

		[Fact]
		public void CreatorButtonsSpendPointsOnUnitsAndKillsPayOut()
		{
			Main_Game game = Battle(out Play play);
			play.Run("tap 255 120", "wait 0.1");
			SpriteAni_mon ant = Play.Field<SpriteAni_mon[]>(game, "our_sp")[1];
			Assert.Equal(0, ant.type_n);
			Assert.True(ant.distance_x < c.our_distance_x_min + 10);	// out at our tower
			for (int i = 0; i < 4; i++)
				play.Run("wait 2.1", "tap 255 120");
			Assert.Equal(6, Play.Field<int>(game, "our_cnt"));	// the hero and five ants

			// Too few points: the button is gone and a tap there makes nothing.
			float cp = c.cur_cp;
			Assert.True(cp < 20);
			play.Run("tap 255 120", "wait 0.1");
			Assert.Equal(6, Play.Field<int>(game, "our_cnt"));
			Assert.Equal(cp, c.cur_cp, 1);

			// The ants meet the first cameleons; each kill pays experience, score and gold.
			play.Run("wait 35");
			Assert.True(c.mon_killed_cnt > 0);
			Assert.Equal((uint)(10 * c.mon_killed_cnt), c.score);
			Assert.Equal((uint)(2 * c.mon_killed_cnt), c.gold);
			Assert.Equal((uint)(3 * c.mon_killed_cnt), c.cur_hero_exp);
		}

		[Fact]
		public void TheHeroWalksWithTheArrowsTheCameraFollowsAndDiesOnceWithAnArrowHeldThenComesBack()
		{
			Main_Game game = Battle(out Play play);
			SpriteAni_mon hero = Play.Field<SpriteAni_mon[]>(game, "our_sp")[0];
			float x = hero.distance_x;
			play.Run("down 860 138", "wait 6", "up 860 138", "wait 0.5");
			Assert.True(hero.distance_x > x + 500);
			Assert.True(c.bg_distance_x > 0);
			Assert.True(c.BgScroll_Isin_camera_pos(hero.distance_x, 0));	// still on screen

			// Weak, into the monsters with the arrow held: it falls once, is removed, the arrows go
			// and the countdown runs.
			hero.hp = 1;
			play.Run("down 860 138", "wait 20");
			Assert.Null(Play.Field<SpriteAni_mon[]>(game, "our_sp")[0]);
			Assert.Equal(1, c.our_killed_cnt);
			Assert.True(Play.Field<bool>(game, "hero_was_died_b"));
			Assert.False(Play.Field<GameObject[]>(game, "ui_obj")[5].active);
			Assert.True(c.hero_display_respawn_time_n > 0);

			play.Run("up 860 138", "wait " + (c.hero_display_respawn_time_n + 1));
			hero = Play.Field<SpriteAni_mon[]>(game, "our_sp")[0];
			Assert.NotNull(hero);
			Assert.Equal(hero.hp_max, hero.hp);
			Assert.True(Play.Field<GameObject[]>(game, "ui_obj")[5].active);
		}
	}
}

using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Hero skills, the result, the pause menu and the tutorial in battle.
	public class BattleMenuTests
	{
		// A save past the first battle (castle 0 won and built to level 2), by the game's own save.
		static string Prefs(uint hero_exp, int unit_lv)
		{
			return Play.Saved(() => {
				c.win_cnt = 1;
				c.castle_build_level_n[0] = 2;
				c.gold = 150;
				c.cur_hero_exp = hero_exp;
				c.our_level[3] = (int)Mathf.Sqrt(hero_exp / 50f);
				c.our_level[0] = c.our_level[1] = unit_lv;
			});
		}

		// Taps the sentence's words on the bottom pans (x 150 + 220 i) in order.
		static void TypeSentence(Play play, Main_Game game)
		{
			Word_sentence ws = Play.Field<Word_sentence>(game, "word_skill");
			GameObject[] pans = Play.Field<GameObject[]>(game, "pan_skill_obj");
			for (int k = 0; k < ws.word_cnt; k++)
				for (int i = 0; i < 4; i++)
					if (pans[i].active && ws.word_que[i] == k) {
						play.Run("tap " + (150 + 220 * i) + " 10", "wait 0.2");
						break;
					}
		}

		[Fact]
		public void HeroSkillPanelSentenceCardsAndTimeout()
		{
			Play play = new Play(Prefs(7800, 0));	// hero level 12: four cards
			play.Run(Play.map_to_battle);
			Main_Game game = Play.Game();
			play.Run("wait 33.5", "tap 330 323", "wait 0.3");
			Assert.True(Play.Field<bool>(game, "view_skill_pan_b"));
			Assert.True(c.unit_pauseSW);
			// The panel is drawn (made behind, moved in front).
			SpriteAni_UI2[] ui2 = Play.Field<SpriteAni_UI2[]>(game, "ui2_sp");
			Assert.True(ui2[4].view_b && ui2[5].view_b);

			// A word out of order: the incorrect effect, nothing typed.
			Word_sentence ws = Play.Field<Word_sentence>(game, "word_skill");
			int wrong = ws.word_que[0] == 0 ? 1 : 0;
			Assert.Contains("skill_pan_ef_2", play.Run("tap " + (150 + 220 * wrong) + " 10", "wait 0.1", "dump skill_pan_ef"));
			Assert.Equal(0, Play.Field<int>(game, "last_key_ch_i"));

			TypeSentence(play, game);
			Assert.True(Play.Field<bool>(game, "skill_select_card_ready_b"));
			for (int i = 0; i < 4; i++)
				Assert.Equal(1, ui2[5 + i].ani_i);

			// The earth card: its mana is spent, the monsters ahead are hurt and slowed.
			float mana = c.cur_skill_mana;
			play.Run("tap 633 261", "wait 1");
			Assert.False(Play.Field<bool>(game, "view_skill_pan_b"));
			Assert.InRange(c.cur_skill_mana, mana - c.hero_skill_mana_need[3], mana - c.hero_skill_mana_need[3] + 6);
			bool slowed = false;
			foreach (SpriteAni_mon m in Play.Field<SpriteAni_mon[]>(game, "mon_sp"))
				if (m != null && m.speed_f < m.speed_org_f)
					slowed = true;
			Assert.True(slowed);

			// Open again and let the time run out: the panel closes and the mana is halved.
			play.Run("wait 10", "tap 330 323", "wait 0.3");
			Assert.True(Play.Field<bool>(game, "view_skill_pan_b"));
			while (Play.Field<bool>(game, "view_skill_pan_b")) {
				mana = c.cur_skill_mana;
				play.Run("wait 0.03");
			}
			Assert.InRange(c.cur_skill_mana, mana / 2, mana / 2 + 1);

			// The water card: the hero in its area heals at the skill's 20 a second, and the water
			// shows for its whole life.
			c.cur_skill_mana = c.max_skill_mana;
			play.Run("tap 330 323", "wait 0.3");
			TypeSentence(play, game);
			play.Run("tap 433 261", "wait 0.5");
			SpriteAni_mon hero = Play.Field<SpriteAni_mon[]>(game, "our_sp")[0];
			hero.hp = hero.hp_max - 100;
			play.Run("wait 1");
			Assert.InRange(hero.hp, hero.hp_max - 100 + 20, hero.hp_max - 100 + 22);
			play.Run("wait 12");
			Assert.True(c.skill_check_hit_r_b[1]);
			Assert.True(GameObject.Find("skill_ef_healing(Clone)").transform.localScale.x > 0);
		}

		[Fact]
		public void WonBattleRewardsSavesAndTheMapShowsTheBuildableCastle()
		{
			Play play = new Play(Prefs(7800, 19));
			play.Run(Play.map_to_battle);
			Main_Game game = Play.Game();
			for (int i = 0; i < 60 && Play.Field<int>(game, "game_state") != 3; i++)
				play.Run("tap 255 120", "wait 1", "tap 345 120", "wait 1");
			Assert.Equal(3, Play.Field<int>(game, "game_state"));
			Assert.Equal(0f, c.Enemy_HP);
			Assert.Equal(1, c.last_win_i);
			Assert.Equal(2u, c.win_cnt);
			Assert.True(c.castle_enable_build_b[0]);
			Assert.True(c.gold >= 150 + 50);
			Assert.True(c.castle_hi_score[0] > 0);
			uint gold = c.gold, score = c.score, exp = c.cur_hero_exp;

			// ok: the map in its map state, the castle's build flag up, the rewards as saved.
			play.Run("tap 480 130", "wait 3");
			Assert.Equal(1, Application.loadedLevel);
			Main_WorldMap map = Play.Map();
			Assert.Equal(0, Play.Field<int>(map, "menu_state"));
			Assert.True(Play.Field<GameObject[]>(GameObject.Find("map").GetComponent<move_scrollmap>(), "ui3_flag_enable_build_obj")[0].active);
			Assert.Equal(gold, c.gold);
			Assert.Equal(score, c.score);
			Assert.Equal(exp, c.cur_hero_exp);
		}

		[Fact]
		public void LostBattleMarksTheCastleDowngradedOnTheMap()
		{
			Play play = new Play(Prefs(120, 0));
			play.Run(Play.map_to_battle);
			Main_Game game = Play.Game();
			// The hero held back by the left arrow does not fight.
			play.Run("down 99 138");
			for (int i = 0; i < 60 && Play.Field<int>(game, "game_state") != 3; i++)
				play.Run("wait 5");
			Assert.Equal(0f, c.Our_HP);
			Assert.Equal(2, c.last_win_i);
			Assert.Equal(0, c.castle_downgrade_flag_i);
			play.Run("tap 480 130", "wait 3");
			Assert.Equal(1, c.castle_build_level_n[0]);
			Assert.True(c.castle_downgraded_flag_b[0]);
		}

		[Fact]
		public void PauseStopsTheUnitsAndShotsOptionsAndGiveUpNoResume()
		{
			Play play = new Play(Prefs(120, 0));
			play.Run(Play.map_to_battle);
			Main_Game game = Play.Game();
			play.Run("wait 7.5", "tap 910 526", "wait 0.2");
			Assert.Equal(2, Play.Field<int>(game, "game_state"));
			Assert.True(c.pauseSW);
			SpriteAni_mon mon = Play.Field<SpriteAni_mon[]>(game, "mon_sp")[0];
			float x = mon.distance_x;
			play.Run("wait 2");
			Assert.Equal(x, mon.distance_x);

			// options and its close: back to the pause menu; resume: the units walk on
			play.Run("tap 479 251", "wait 0.5");
			Assert.Equal(4, Play.Field<int>(game, "game_state"));
			play.Run("tap 693 492", "wait 0.5");
			Assert.Equal(2, Play.Field<int>(game, "game_state"));
			play.Run("tap 480 348", "wait 1");
			Assert.Equal(1, Play.Field<int>(game, "game_state"));
			Assert.True(mon.distance_x < x);

			// give up, then no: play goes on
			play.Run("tap 910 526", "wait 0.5", "tap 482 157", "wait 0.5");
			Assert.Equal(5, Play.Field<int>(game, "game_state"));
			play.Run("tap 583 330", "wait 0.5");
			Assert.Equal(1, Play.Field<int>(game, "game_state"));
			Assert.False(c.pauseSW);

			// The hero's first magic ball holds still through a pause; after resume it lands and hurts.
			SpriteAni_ef_magicball[] balls = Play.Field<SpriteAni_ef_magicball[]>(game, "hero_magicball_sp");
			SpriteAni_ef_magicball ball = null;
			for (int i = 0; i < 600 && ball == null; i++) {
				play.Run("wait 0.1");
				ball = System.Array.Find(balls, b => b.fly_b && b.ani_state == 0);
			}
			play.Run("tap 910 526", "wait 0.2");
			float ball_x = ball.distance_x;
			play.Run("wait 2");
			Assert.Equal(ball_x, ball.distance_x);
			Assert.Equal(0, ball.ani_state);
			SpriteAni_mon[] mon_sp = Play.Field<SpriteAni_mon[]>(game, "mon_sp");
			Assert.DoesNotContain(mon_sp, m => m != null && m.hp < m.hp_max);
			play.Run("tap 480 348", "wait 1");
			Assert.Contains(mon_sp, m => m != null && m.hp < m.hp_max);

			// A ball whose burst covers two monsters hurts each of them.
			bool[] armed = Play.Field<bool[]>(game, "hero_magicball_damage_r_enable_oneshot_b");
			Rect[] damage_r = Play.Field<Rect[]>(game, "hero_magicball_damage_r");
			SpriteAni_mon[] covered = new SpriteAni_mon[0];
			for (int f = 0; f < 30 * 200 && covered.Length < 2; f++) {
				play.Run("wait 0.0334");
				covered = System.Array.FindAll(mon_sp, m => armed[0] && m != null && m.IsAT_Enable_anistate() && m.IsUnitAttr2_Ground() && c.IsValidRect2Rect(m.hit_r, damage_r[0]));
			}
			Assert.Equal(2, covered.Length);
			float[] hp = System.Array.ConvertAll(covered, m => m.hp);
			play.Run("wait 0.0334");
			for (int i = 0; i < covered.Length; i++)
				Assert.True(covered[i].hp < hp[i]);
		}

		[Fact]
		public void TutorialWalksThroughItsScenesThenPlayGoesOnWithMana()
		{
			Play play = new Play();
			play.Run(Play.map_to_battle);
			Main_Game game = Play.Game();
			Menu_Tutorial tut = Play.Field<Menu_Tutorial>(game, "tutorial_menu");
			play.Run("wait 3.5", "tap 480 320", "wait 1", "tap 480 10", "wait 1");	// welcome, the book
			Assert.Equal(2, tut.scene_i);
			play.Run("tap 268 10", "wait 0.3", "tap 374 10", "wait 0.3", "tap 480 10", "wait 0.3",
			         "tap 586 10", "wait 0.3", "tap 692 10", "wait 2");	// m a g i c
			Assert.Equal(3, tut.scene_i);
			play.Run("down 860 138", "wait 0.5", "up 860 138", "wait 1");	// an arrow
			Assert.Equal(4, tut.scene_i);
			play.Run("tap 250 323", "wait 1");	// the hero (pinned at the lane's start)
			Assert.Equal(5, tut.scene_i);
			TypeSentence(play, game);
			play.Run("wait 0.5");
			Assert.Equal(6, tut.scene_i);
			c.cur_skill_mana = 0;
			play.Run("tap 483 261", "wait 1.5");	// the card
			Assert.Equal(7, tut.scene_i);
			Assert.Equal(0, Play.Field<int>(game, "mon_cnt"));
			play.Run("tap 480 320", "wait 1.5", "tap 480 320", "wait 0.5");
			Assert.False(Play.Field<bool>(game, "tutorial_b"));
			Assert.True(c.cur_skill_mana >= c.max_skill_mana - 1);
			play.Run("wait 10");
			Assert.True(Play.Field<int>(game, "mon_cnt") > 0);
		}
	}
}

using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BattleTests
	{
		// A save past the first battle (the first castle won), written by the game's own save.
		static string PrefsAfterFirstWin()
		{
			return Play.Saved(() => { c.win_cnt = 1; c.castle_enable_build_b[0] = true; c.gold = 500; });
		}

		[Fact]
		public void LaterBattleReachesPlayWithTheFirstWaveOnTheLane()
		{
			Play play = new Play(PrefsAfterFirstWin());
			play.Run(Play.map_to_battle);
			Assert.Equal(2, Application.loadedLevel);
			Main_Game game = Play.Game();
			Assert.False(Play.Field<bool>(game, "tutorial_b"));

			// The ready text plays two seconds, then the battle runs and the first group comes in.
			play.Run("wait 1");
			Assert.Equal(0, Play.Field<int>(game, "game_state"));
			string log = play.Run("wait 8", "dump");
			Assert.Equal(1, Play.Field<int>(game, "game_state"));
			Assert.Contains("clip=\"Audio/bg/0\"", log);

			float[] group = c.mon_group[c.stage_table[0][0][1]];
			SpriteAni_mon[] mon_sp = Play.Field<SpriteAni_mon[]>(game, "mon_sp");
			int n = 0;
			for (int i = 0; i < mon_sp.Length; i++) {
				if (mon_sp[i] == null)
					continue;
				Assert.True(mon_sp[i].enemy_b);
				Assert.Equal((int)group[i + 1], mon_sp[i].type_n);
				// Made at the enemy tower, walking to ours.
				Assert.True(mon_sp[i].distance_x < c.our_distance_x_max);
				Assert.Equal(c.our_distance_x_min, mon_sp[i].distance_to_x);
				n++;
			}
			Assert.True(n >= 2);
			// Both towers stand, at the top of the lane.
			Assert.True(c.Our_HP > 0 && c.Enemy_HP > 0);
			foreach (GameObject tower in Play.Field<GameObject[]>(game, "tower_obj"))
				Assert.Equal(c.bg_start_y, tower.transform.position.y);
		}

		[Fact]
		public void GiveUpGivesBackTheGoldExpAndScoreTheBattleStartedWith()
		{
			Play play = new Play(PrefsAfterFirstWin());
			play.Run(Play.map_to_battle);
			uint gold = c.gold, exp = c.cur_hero_exp, score = c.score;
			// The hero's magic balls kill the first monsters: the battle earns.
			play.Run("wait 35");
			Assert.True(c.mon_killed_cnt > 0);
			Assert.True(c.gold > gold && c.cur_hero_exp > exp && c.score > score);
			// pause, give up, yes
			play.Run("tap 910 526", "wait 1", "tap 480 157", "wait 1", "tap 396 329", "wait 1");
			Assert.Equal(3, Play.Field<int>(Play.Game(), "game_state"));
			Assert.Equal(2, c.last_win_i);
			Assert.Equal(gold, c.gold);
			Assert.Equal(exp, c.cur_hero_exp);
			Assert.Equal(score, c.score);
		}
	}
}

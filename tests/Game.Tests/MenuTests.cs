using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The world map's pause menu, options and skill/unit board.
	/// Map states as Main_WorldMap numbers them: 0 map, 1 pause, 2 options, 3 title, 4 popup, 7 board.
	/// </summary>
	public class MenuTests
	{
		// Intro skipped after 1 s, then the title's Play button.
		static readonly string[] to_title = { "wait 1.5", "tap 480 320", "wait 1.5" };
		static readonly string[] to_map = { "wait 1.5", "tap 480 320", "wait 1.5", "tap 480 190", "wait 2" };

		const string MENU = "tap 900 595", SKILL = "tap 720 595", UNIT = "tap 810 595";
		const string RESUME = "tap 479 348", OPTION = "tap 479 251", EXIT = "tap 480 158";
		const string UPGRADE = "tap 720 80", CANCEL = "tap 235 80", CONFIRM = "tap 405 80";
		const string OK = "tap 494 329", YES = "tap 396 329";

		static int State() { return c.woldmap_menu_state_log; }

		static Menu_SkillUnit Board() { return GameObject.Find("Main Camera").GetComponent<Menu_SkillUnit>(); }

		/// <summary>
		/// A saved game made by the game: a new game with this gold (and skill 0 at this level).
		/// </summary>
		static string Prefs(uint gold, int skill0_lv = 0)
		{
			return Play.Saved(() => { c.gold = gold; c.hero_skill_level[0] = skill0_lv; });
		}

		static Play Restart(Play play)
		{
			Play next = new Play(File.ReadAllText(play.prefs_s));
			next.Run("wait 0.1");
			return next;
		}

		[Fact]
		public void PauseOnTheMapResumesOpensOptionsAndExitsToTheTitle()
		{
			Play play = new Play();
			play.Run(to_map);
			Assert.Equal(0, State());
			play.Run(MENU, "wait 1");
			Assert.Equal(1, State());
			play.Run(OPTION, "wait 1");
			Assert.Equal(2, State());
			play.Run("tap 693 492", "wait 1");
			Assert.Equal(1, State());
			play.Run(RESUME, "wait 1");
			Assert.Equal(0, State());

			// Over the board, resume goes back to the board.
			play.Run(UNIT, "wait 2", MENU, "wait 1");
			Assert.Equal(1, State());
			play.Run(RESUME, "wait 1");
			Assert.Equal(7, State());
			play.Run(MENU, "wait 1", EXIT, "wait 1.5");
			Assert.Equal(3, State());
		}

		[Fact]
		public void OptionsFromTheTitleSetVolumesAndLanguageAndLoadAtTheNextStart()
		{
			Play play = new Play();
			play.Run(to_title);
			play.Run("tap 840 70", "wait 1");
			Assert.Equal(2, State());
			// Music down twice, effects down once, English.
			play.Run("tap 325 365", "wait 0.3", "tap 325 365", "wait 0.3", "tap 325 275", "wait 0.3", "tap 565 215", "wait 0.5");
			Assert.Equal(0.8, c.snd_volume_bgm, 3);
			Assert.Equal(0.9, c.snd_volume_sfx, 3);
			Assert.Equal(1, c.lang_mode_n);
			// The current language's label is lit in every frame, the other one is not.
			SpriteAni_UI6[] label_sp = Play.Field<SpriteAni_UI6[]>(GameObject.Find("Main Camera").GetComponent<Menu_Option>(), "menu2_sp");
			for (int i = 0; i < 6; i++) {
				play.Run("wait 0.0334");
				Assert.Equal(0, label_sp[1].ani_i);
				Assert.NotEqual(0, label_sp[0].ani_i);
			}
			// The playing music follows.
			Assert.Matches("AudioSource: clip=\"Audio/bg/\\d+\" volume=0.8 loop=True", play.Run("dump Main_WorldMap"));
			play.Run("tap 693 492", "wait 1");
			Assert.Equal(3, State());
			// On the map the texts are English.
			string texts = string.Join("\n", Regex.Matches(play.Run("tap 480 190", "wait 2", "dump txt"), "text=\".+\""));
			Assert.NotEqual("", texts);
			Assert.DoesNotMatch("[\uAC00-\uD7A3]", texts);

			play = Restart(play);
			Assert.Equal(0.8, c.snd_volume_bgm, 3);
			Assert.Equal(0.9, c.snd_volume_sfx, 3);
			Assert.Equal(1, c.lang_mode_n);
		}

		[Fact]
		public void BoardUpgradeSpendsGoldAndConfirmSaves()
		{
			// Gold for one unit level (100) and not for two (+200); skill 0 is full.
			Play play = new Play(Prefs(150, 19));
			play.Run(to_map);
			play.Run(SKILL, "wait 2");
			Assert.Equal(7, State());
			Assert.Equal(2, Board().view_state);
			play.Run(UPGRADE, "wait 0.5");
			Assert.Equal(-2, c.pop_result_n);
			Assert.Equal(4, State());
			play.Run(OK, "wait 1", "tap 220 470", "wait 0.5");
			Assert.Equal(7, State());
			Assert.Equal(1, c.last_skill_icon_i);

			play.Run(UNIT, "wait 2");
			Assert.Equal(1, Board().view_state);
			play.Run("tap 120 470", "wait 0.5", UPGRADE, "wait 0.5");
			Assert.Equal(1, c.pop_result_n);
			Assert.Equal(50u, c.gold);
			Assert.Equal(1, c.our_level[0]);
			play.Run(UPGRADE, "wait 0.5");
			Assert.Equal(-1, c.pop_result_n);
			Assert.Equal(2, Play.Map().popup_i);
			Assert.Equal(50u, c.gold);
			play.Run(OK, "wait 1", CONFIRM, "wait 1");
			Assert.Equal(6, Play.Map().popup_i);
			play.Run(YES, "wait 1.5");
			Assert.Equal(0, State());

			play = Restart(play);
			Assert.Equal(50u, c.gold);
			Assert.Equal(1, c.our_level[0]);
		}

		[Fact]
		public void LeavingTheBoardWithoutConfirmRestoresTheBackup()
		{
			Play play = new Play(Prefs(400));
			play.Run(to_map);
			play.Run(UNIT, "wait 2", UPGRADE, "wait 0.5", CONFIRM, "wait 1", YES, "wait 1.5");
			Assert.Equal(300u, c.gold);
			// The board opens again on the same view: it backs up again, so cancel gives back.
			play.Run(UNIT, "wait 2", UPGRADE, "wait 0.5");
			Assert.Equal(100u, c.gold);
			Assert.Equal(2, c.our_level[0]);
			play.Run(CANCEL, "wait 1.5");
			Assert.Equal(0, State());
			Assert.Equal(300u, c.gold);
			Assert.Equal(1, c.our_level[0]);

			// Left by the pause menu's exit, the board gives back when the map shows again.
			play.Run(UNIT, "wait 2", UPGRADE, "wait 0.5", MENU, "wait 1", EXIT, "wait 1.5", "tap 480 190", "wait 2");
			Assert.Equal(0, State());
			Assert.Equal(300u, c.gold);
			Assert.Equal(1, c.our_level[0]);
		}
	}
}

// The game's three scenes, built as Unity loads them from the scene files: the objects with
// their scripts and the inspector fields the scripts read (art and fonts as blank placeholders).
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, Login);
		Engine.RegisterScene(1, WorldMap);
		Engine.RegisterScene(2, Battle);
	}

	// 0: login. On a phone LoginMain goes straight on to the world map; web_login is for the web.
	static void Login()
	{
		GameObject web = new GameObject("web_login");
		ProcWebContent proc = web.AddComponent<ProcWebContent>();
		proc.Bg_texture = new Texture();
		proc.label_font = new Font();
		web.active = false;

		GameObject login = new GameObject("LoginMain");
		login.AddComponent<LoginMain>().web_login = proc;
	}

	// 1: world map.
	static void WorldMap()
	{
		MainCamera().AddComponent<Main_WorldMap>();

		GameObject map = new GameObject("map");
		map.transform.position = new Vector3(480, 320, 100);
		map.AddComponent<move_scrollmap>();

		Background();
	}

	// 2: battle.
	static void Battle()
	{
		// game_pan_v (inspector): the front panel, on the game panel's layer. x 255: the skill
		// panel's word pans (x - 105 + 220 i) then sit where Skill_effect_dsx (150 + 220 i) puts
		// their effects and the tutorial's cursor, and the creator points (x + 550) on screen.
		MainCamera().AddComponent<Main_Game>().game_pan_v = new Vector3(255, 320, 0);
		Background();
	}

	// Orthographic, looking down +z at the play field; world x, y are the screen's pixels.
	static GameObject MainCamera()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(480, 320, -500);
		cam.AddComponent<Camera>();
		return cam;
	}

	static void Background()
	{
		GameObject bg = new GameObject("bg");
		bg.transform.position = new Vector3(480, 320, 200);
		bg.AddComponent<MeshRenderer>();
		bg.AddComponent<move_bg>();
	}
}

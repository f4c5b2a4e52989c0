// The start: builds each level's objects as its scene would hold them (art and sounds are blank
// placeholders), loads a level and reads commands: wait S, tap X Y, click NAME, show.
using UnityEngine;

public static class Example {
	public static void Main (string[] args) {
		Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		// Commands run one line at a time until something calls Application.Quit or standard input
		// ends.
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Command(line);
	}
	public static void Load (int level) {
		// Array position is the level index, so 0 is Splash, 1 MainMenu and 2 Game; LoadLevel by
		// name searches this same array.
		Application.levels = new (string, Action)[] { ("Splash", Splash), ("MainMenu", MainMenu), ("Game", Game) };
		Application.quit = false;
		// LoadLevel only records the request, and the frame below builds the level at its end.
		// Objects therefore exist before the first command, though no Start has run yet.
		Application.LoadLevel(level);
		Engine.Frame();
	}
	public static void Command (string line) {
		// An empty line gives null from FirstOrDefault and, like an unknown word, matches no case;
		// a command missing its arguments throws.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
		case "wait":
			// Run rounds S to whole 0.02 s frames, so wait 2 runs 100 frames.
			Engine.Run(float.Parse(w[1]));
			break;
		case "tap":
			// The position is in screen pixels, and the button reads as down for exactly one
			// frame, so GetMouseButtonDown fires once per tap.
			Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			Input.buttonDown = true;
			Engine.Frame();
			Input.buttonDown = false;
			break;
		case "click":
			var target = GameObject.Find(w[1]);
			if (target == null) {
				Console.WriteLine("no object " + w[1]);
				break;
			}
			// Press and release land on separate frames, and each is followed by a full frame so
			// its effects take place before the next command.
			target.SendMessage("OnMouseDown");
			Engine.Frame();
			target.SendMessage("OnMouseUp");
			Engine.Frame();
			break;
		case "show":
			Show();
			break;
		}
	}
	static void Show () {
		Console.WriteLine("level " + Application.loadedLevel + " " + Application.levels[Application.loadedLevel].name);
		foreach (var o in Engine.objects.Where(o => o.activeSelf)) {
			var text = o.name + " " + o.transform.position + " scale " + o.transform.localScale;
			if (o.GetComponent<SpriteRenderer>() is SpriteRenderer r) text += " sprite " + r.sprite.name + " layer " + r.sortingLayerName + " order " + r.sortingOrder;
			if (o.GetComponent<Animation>() is Animation a) foreach (var s in a.states) text += " " + s.Key + (s.Value.enabled ? " playing " : " stopped ") + s.Value.time.ToString("0.##");
			Console.WriteLine(text);
		}
		// Player exists only in the Game level; elsewhere Find gives null and the line is skipped.
		if (GameObject.Find("Player")?.GetComponent<PlayerController>() is PlayerController p) {
			var score = GameObject.Find("GameManager").GetComponent<ScoreManager>().score;
			Console.WriteLine("player " + p.gameState + " score " + score + " direction " + p.GetComponent<Animator>().GetInteger("direction"));
		}
		// GUI.drawn holds only the latest frame's OnGUI draws, since each frame clears it first.
		foreach (var d in GUI.drawn) Console.WriteLine("drew " + d.texture.name + " " + d.rect + " alpha " + d.alpha.ToString("0.##"));
	}

	static GameObject Make (string name, float x = 0, float y = 0) {
		// The constructor registers the object in Engine.objects, so creating it is enough to
		// place it in the current level.
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}
	static GameObject Sprite (string name, float x, float y, string layer, int order) {
		var o = Make(name, x, y);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		// Layer and order go to SetRenderingLayer rather than the renderer, which keeps Default
		// until that component's Start applies them.
		var sorting = o.AddComponent<SetRenderingLayer>();
		sorting.sortingLayer = layer;
		sorting.sortingOrder = order;
		return o;
	}
	static void Splash () {
		Make("Main Camera").AddComponent<Camera>();
		var fader = Make("Splash").AddComponent<fader1>();
		fader.tex = new[] { new Texture2D("black") };
		fader.faderSpeed = 1;
		fader.spr = new Sprite("Logo2");
		fader.obj = Sprite("Logo", 0, 0, "Default", 1);
	}
	static ButtonHandler Button (string name, float x, float y) {
		// Every button sits on the UI layer at order 2 with its own AudioSource and click clip.
		var handler = Sprite(name, x, y, "UI", 2).AddComponent<ButtonHandler>();
		handler.audioSource = handler.gameObject.AddComponent<AudioSource>();
		handler.click = new AudioClip("click");
		return handler;
	}
	static void MainMenu () {
		Make("Main Camera").AddComponent<Camera>();
		Button("Play", 0, 1).b_play = true;
		Button("More", 0, -0.5f).b_more = true;
		Button("Donate", 0, -2).b_donate = true;
		Button("Exit", 0, -3.5f).b_exit = true;
	}
	static void Game () {
		Make("Main Camera").AddComponent<Camera>();
		var manager = Make("GameManager");
		manager.AddComponent<GameManager>();
		var score = manager.AddComponent<ScoreManager>();
		score.numbers = Enumerable.Range(0, 10).Select(i => new Texture2D(i.ToString())).ToArray();
		var audio = manager.AddComponent<AudioManager>();
		audio.audioSource = manager.AddComponent<AudioSource>();
		audio.balti = new AudioClip("balti");
		audio.hurt = new AudioClip("hurt");
		audio.steam = new AudioClip("steam");
		var player = Make("Player").AddComponent<PlayerController>();
		player.gameObject.AddComponent<Animator>();
		// Each bucket starts at y -7, left ones at x -1.5 and right ones at 1.5, and its start
		// position is also stored on the player.
		player.bct_L_empty = Bucket("bct_L_empty", -1.5f, out player.pos_bct_L_empty);
		player.bct_L_ice = Bucket("bct_L_ice", -1.5f, out player.pos_bct_L_ice);
		player.bct_R_empty = Bucket("bct_R_empty", 1.5f, out player.pos_bct_R_empty);
		player.bct_R_ice = Bucket("bct_R_ice", 1.5f, out player.pos_bct_R_ice);
		player.bar = Make("bar", 0, 4).AddComponent<Animation>().transform;
		player.waterFall = Make("waterFall", 0, -1).AddComponent<ParticleEmitter>();
		player.flame = Make("flame", 0, -1).AddComponent<ParticleEmitter>();
		player.gameOver = Sprite("GameOver", 0, 0, "UI", 1).AddComponent<Animation>().transform;
		var replay = Button("Replay", -1, -2);
		replay.b_replay = true;
		player.replayButton = replay.transform;
		Button("Home", 1, -2).b_home = true;
		score.scoreText = Make("ScoreText", -1.5f, 1).transform;
		score.bestText = Make("BestText", 0.5f, 1).transform;
	}
	static GameObject Bucket (string name, float x, out Vector2 stored) {
		var bucket = Sprite(name, x, -7, "Default", 2);
		stored = bucket.transform.position;
		return bucket;
	}
}

// The start: builds each level's objects from the scripts, as Unity's scenes would, and plays them
// from typed commands: "click X Y" taps pixel X, Y from the top left; "wait S" runs S seconds.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Builds a one-object level: the object is named after T and holds only its Transform and a T.
	/// </summary>
	static GameObject[] Scene<T>() where T : Component, new() {
		GameObject o = new GameObject(typeof(T).Name);
		o.AddComponent<T>();
		return new GameObject[] { o };
	}
	
	static ParticleSystem Splash(string name) {
		GameObject o = new GameObject(name);
		o.AddComponent<scriptWater>();
		o.AddComponent<scriptParticle>();
		return o.AddComponent<ParticleSystem>();
	}
	
	/// <summary>
	/// Builds Scene_001 and sets the references that scriptMain and the buckets read. Only the
	/// camera, game and player are returned, so only they are in play at load. Buckets and splashes
	/// reach Engine.play, and so GameObject.Find, only as copies made by Instantiate.
	/// </summary>
	static GameObject[] Play() {
		GameObject cam = new GameObject("Camera");
		cam.AddComponent<Camera>().transform.position = new Vector3(0, 5, -10);
		GameObject game = new GameObject("Game");
		game.AddComponent<AudioSource>();
		scriptMain main = game.AddComponent<scriptMain>();
		GameObject player = main.player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 2, 0);
		player.AddComponent<Animator>();
		player.AddComponent<Animation>();
		player.AddComponent<Collider>();
		player.AddComponent<playerBehaviour>();
		player.AddComponent<scriptPlayer>();
		main.bucket = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Even indexes are red and odd ones blue, giving bucketRed0, bucketBlue1 and so on up
			// to bucketBlue5; all six share one array as bucketo.
			string tag = i % 2 == 0 ? "bucketRed" : "bucketBlue";
			GameObject b = main.bucket[i] = new GameObject(tag + i);
			b.tag = tag;
			b.transform.position = new Vector3(0, 6, 0);
			b.AddComponent<Animator>();
			b.AddComponent<Animation>();
			b.AddComponent<Collider>();
			b.AddComponent<Renderer>();
			b.AddComponent<scriptBucket>().bucketo = main.bucket;
		}
		main.water = Splash("water");
		main.water2 = Splash("water2");
		main.water3 = Splash("water3");
		return new GameObject[] { cam, game, player };
	}
	
	public static void Begin() {
		Engine.levels["MainMenu"] = Scene<scriptMainMenu>;
		Engine.levels["Scene_Load"] = Scene<scriptLoad>;
		Engine.levels["Scene_001"] = Play;
		Engine.levels["Scene_002"] = Scene<scriptGameOver>;
		// LoadLevel only records the name, and this first frame swaps MainMenu in, so the menu is
		// in play before any command.
		Application.LoadLevel("MainMenu");
		Engine.Frame(null);
	}
	
	public static void Run(string line) {
		string[] w = line.Split(' ');
		// A wait runs S × 64 frames, rounded: wait 0.1 gives 6.4, so 6 frames. Any other first
		// word returns before printing.
		if (w[0] == "click")
			Engine.Frame(new Vector3(Number(w[1]), Number(w[2]), 0));
		else if (w[0] == "wait")
			for (int n = (int)Math.Round(Number(w[1]) / Time.deltaTime); n > 0; n--)
				Engine.Frame(null);
		else
			return;
		Console.WriteLine(Application.loadedLevelName + ": " + string.Join(" | ", Engine.labels));
	}
	
	static float Number(string s) {
		// Invariant culture, so "0.1" parses the same under every locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
	
	static void Main() {
		Begin();
		for (string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}
}

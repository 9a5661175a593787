// The start: Unity's part as host. It builds the scenes as the Unity scenes would hold them (blank
// placeholder art and sound named after what they show), runs the frames, and reads the player's
// typed commands, printing the screen after each: wait N, key NAME, click NAME, load SCENE.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	// The font of every CharParent: one sprite a character, from space to Z.
	static readonly Sprite[] font = Enumerable.Range(' ', 'Z' - ' ' + 1).Select(c => new Sprite { name = ((char)c).ToString() }).ToArray();

	/// <summary>
	/// Game_Main.Chr gets one blank sprite per name, in this order, so an index into Chr matches
	/// the name at that place here, and Screen prints these names once a script assigns them.
	/// </summary>
	static readonly string[] chrNames = {
		"teman", "teman_janken", "teman_show", "teman_fall", "teman_run", "teman_clear", "ashiman", "ashiman_run",
		"hand_gu", "hand_choki", "hand_pa", "arm_gu", "arm_choki", "arm_pa", "foot", "bg_game", "bg_win", "bg_lose"};

	/// <summary>
	/// A static constructor runs before any Program member is first used, so Engine.build is set
	/// before Main or a test's first Command loads a scene.
	/// </summary>
	static Program () {
		Engine.build = Build;
	}

	public static void Main () {
		Command("load logo");
		Console.Write(Screen());
		string line;
		while((line = Console.ReadLine()) != null){
			Command(line);
			Console.Write(Screen());
		}
	}

	public static void Command (string line) {
		string[] w = line.Trim().Split(' ', 2);
		// The click target is found by name among all of Engine.objects, inactive ones included.
		// It is non-null only for a click, and a click naming no object falls through to the help
		// line.
		GameObject target = Engine.objects.Find(o => w[0] == "click" && o.name == w[1]);
		if(w[0] == "wait"){
			for(int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
		}else if(w[0] == "key"){
			// Frame clears buttonDown at its end, so "key Gu" makes GetButtonDown("Gu") true for
			// this one frame only.
			Input.buttonDown = w[1];
			Engine.Frame();
		}else if(target != null){
			// ScreenToWorldPoint is one to one, so scripts see the object's own position.
			// OverlapPoint takes the first active collider within half its size, 0.5 either way,
			// so buttons 1.2 apart never both match and a hidden button is never hit.
			Input.mousePosition = target.transform.position;
			Input.mouseDown = true;
			Engine.Frame();
		}else if(w[0] == "load"){
			// The frame that loads it, then the scene's first frame.
			Application.LoadLevel(w[1]);
			Engine.Frame();
			Engine.Frame();
		}else{
			Console.WriteLine("commands: wait N, key NAME, click NAME, load SCENE");
		}
	}

	/// <summary>
	/// Active objects come in creation order. Colliders go to the buttons line, and only root
	/// objects with a sprite get a line of their own, so a CharParent's child characters show
	/// through its spells line instead.
	/// </summary>
	public static string Screen () {
		string s = "== " + Engine.scene + "\n", buttons = "buttons:";
		foreach(GameObject o in Engine.objects.Where(o => o.activeSelf)){
			SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
			// Only red and alpha are tested, so opaque white prints no tint. "0.##" drops trailing
			// zeros: the opaque black fade prints "color 0 0 0 1", and a grey prints 0.5.
			string tint = sr == null || sr.color.r == 1 && sr.color.a == 1 ? "" : " color " + string.Join(" ", new[] {sr.color.r, sr.color.g, sr.color.b, sr.color.a}.Select(f => f.ToString("0.##")));
			if(o.GetComponent<Collider2D>() != null)
				buttons += " " + o.name + tint;
			else if(o.transform.parent == null && sr != null && sr.enabled && sr.sprite != null)
				s += o.name + ": " + sr.sprite.name + tint + "\n";
			// Trailing whitespace is trimmed and each further line is indented two spaces. Null or
			// empty text prints nothing.
			if(o.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text tx && !string.IsNullOrEmpty(tx.text))
				s += o.name + " says: " + tx.text.TrimEnd().Replace("\n", "\n  ") + "\n";
			// Enumerating a Transform yields the objects whose parent it is. Each font sprite is
			// named after its character, so the names join back into the text.
			if(o.GetComponent<CharParent>() != null && o.transform.Cast<Transform>().Any())
				s += o.name + " spells: \"" + string.Concat(o.transform.Cast<Transform>().Select(c => c.gameObject.GetComponent<SpriteRenderer>().sprite.name)) + "\"\n";
			if(o.GetComponent<Camera>() != null)
				s += "camera at " + o.transform.position.x.ToString("0.00") + " " + o.transform.position.y.ToString("0.00") + "\n";
		}
		return s + buttons + "\n";
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so its creation order here is
	/// the order of Frame's calls and of Screen's lines.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static SpriteRenderer Spr (string name, string sprite = null, float x = 0, float y = 0) {
		SpriteRenderer sr = Obj(name, x, y).AddComponent<SpriteRenderer>();
		sr.sprite = sprite == null ? null : new Sprite { name = sprite };
		return sr;
	}

	/// <summary>
	/// Scripts compare the tag, while Screen and click commands use the name. The default 1 by 1
	/// collider makes the button clickable.
	/// </summary>
	static void Button (string name, string tag, float x, float y) {
		GameObject b = Spr(name, name, x, y).gameObject;
		b.tag = tag;
		b.AddComponent<Collider2D>();
	}

	/// <summary>
	/// Every CharParent shares the one font, indexed by character minus space, so 'A' (65) takes
	/// entry 33.
	/// </summary>
	static void Chars (params string[] names) {
		foreach(string name in names)
			Obj(name).AddComponent<CharParent>().Font = font;
	}

	/// <summary>
	/// Engine.Load calls this after dropping every object not marked kept. Title and submit get no
	/// objects, so their screen is the header and a bare buttons line.
	/// </summary>
	static void Build (string scene) {
		if(scene == "title" || scene == "submit") return;	// their scripts are not part of this code
		GameObject cam = Obj("Main Camera");
		cam.AddComponent<Camera>();
		SpriteRenderer fade = Spr("Fade", "fade");
		fade.color = new Color(0, 0, 0, 1);
		fade.gameObject.AddComponent<FadeChange>();
		// GameObject.Find sees only objects still in Engine.objects, so a SoundManager that
		// survived the load is reused, not doubled. Its thirteen SE clips, se_00 to se_12, give
		// the sound test its 00 to 12 range.
		if(GameObject.Find("SoundManager") == null){
			SoundManager sm = Obj("SoundManager").AddComponent<SoundManager>();
			sm.bgm = new[] {new AudioClip {name = "bgm_00"}};
			sm.se = Enumerable.Range(0, 13).Select(i => new AudioClip {name = "se_" + i.ToString("D2")}).ToArray();
		}
		if(scene == "logo"){
			cam.AddComponent<RogoTimer>();
			Obj("QuickRanking").AddComponent<QuickRanking>();
			Spr("Rogo", "logo");
		}else if(scene == "ranking" || scene == "manual"){
			cam.AddComponent<Ranking_ButtonCtrl>();
			Chars("CharParent_SimpleMNC");
			if(scene == "ranking"){
				Obj("QuickRanking").AddComponent<QuickRanking>();
				Obj("Game_Ranking").AddComponent<UnityEngine.UI.Text>();
			}
		}else if(scene == "soundtest"){
			cam.AddComponent<STest_ButtonCtrl>();
			Chars("CharParent_STestNC", "CharParent_BGMNC", "CharParent_SENC", "CharParent_BGMTrack", "CharParent_SETrack");
			Button("button_BPrev", "Button_BPrev", -1.2f, -0.8f);
			Button("button_BPlay", "Button_BPlay", 0, -0.8f);
			Button("button_BNext", "Button_BNext", 1.2f, -0.8f);
			Button("button_SPrev", "Button_SPrev", -1.2f, -2.0f);
			Button("button_SPlay", "Button_SPlay", 0, -2.0f);
			Button("button_SNext", "Button_SNext", 1.2f, -2.0f);
			Button("button_OK", "Button_OK", 0, -3.2f);
		}else if(scene == "game"){
			cam.AddComponent<Game_Main>().Chr = chrNames.Select(n => new Sprite { name = n }).ToArray();
			foreach(string n in new[] {"backg", "Teman_Body", "Teman_Head", "Teman_Hand", "Teman_Foot", "Ashiman_Body", "Ashiman_Foot", "YourHand", "TemanHand"})
				Spr(n);
			GameObject.Find("Teman_Body").transform.localScale = new Vector3(0.03f, 0.03f, 0);
			GameObject.Find("Ashiman_Body").transform.localScale = new Vector3(0.03f, 0.03f, 0);
			Spr("Fukidashi_Body", "fukidashi");
			Spr("PWait_Fade", "pwait_fade");
			Spr("PWait_Text", "pwait_text");
			GameObject fukitx = Obj("Fukidashi_Text");
			fukitx.AddComponent<RectTransform>();
			fukitx.AddComponent<UnityEngine.UI.Text>();
			Chars("CharParent_WinCount", "CharParent_JanKen", "CharParent_YourNC", "CharParent_TemanNC");
			Button("button_Gu", "Button_Gu", -1.2f, -1.6f);
			Button("button_Choki", "Button_Choki", 0, -1.6f);
			Button("button_Pa", "Button_Pa", 1.2f, -1.6f);
			// The clear screen's Continue and End carry the tags that Game_Main checks for them.
			Button("button_continue", "Button_BPlay", -0.6f, -2.8f);
			Button("button_end", "Button_SPlay", 0.6f, -2.8f);
		}
	}
}

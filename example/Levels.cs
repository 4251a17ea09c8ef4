/*
 * Creates the scene for one named level by making GameObjects, adding components and filling
 * script fields with named placeholder sprites, textures and clips. The host hands Build to
 * Player, and every call first makes the camera and the transition root, then picks a builder by
 * level name. Obj is the base of every helper: Child parents the new object and sets whether it is
 * active, Hidden makes a top-level inactive object, and Audio attaches a source playing a Sound
 * clip. Art and Arts make named sprites. Falling and the Arthur gifts pass their objects through
 * Player.Prefab and keep what it returns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level of the game with only the objects that its scripts look up or hold in fields; art and
/// sounds are blank placeholders with names.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Order matters: the host loads index 0 first, and the stub's Application.LoadLevel(int)
	/// indexes this array, so a level's position here is its number. The host also rejects a load
	/// command naming a level that is not in this list.
	/// </summary>
	public static readonly string[] Names = { "Start", "Roue", "Archimede", "Jesus", "Arthur", "Newton", "Hitler", "Degaulle", "BadEnd", "GoodEnd", "Credits" };

	public static void Build(string level)
	{
		// The camera and transition root are made first on every level, so BuildRoue can find
		// "Main Camera" by name and the host's mouse commands have a Camera.main to convert
		// through.
		Obj("Main Camera", typeof(Camera));
		var trans = Obj("trans_end");
		// Both transition halves start inactive, so the stub's GameObject.Find does not see them
		// until something activates them.
		Child(trans, "Transition_droit", false);
		Child(trans, "Transition_gauche", false);
		switch (level) {
		case "Start": BuildStart(); break;
		case "Roue": BuildRoue(); break;
		case "Archimede": BuildArchimede(); break;
		case "Jesus": BuildJesus(); break;
		case "Arthur": BuildArthur(); break;
		case "Newton": BuildNewton(); break;
		case "Hitler": BuildHitler(); break;
		case "Degaulle": BuildDegaulle(); break;
		// Every other name, including one not in Names, gets the ending layout; for example
		// "BadEnd" gives a music clip named "badend_music".
		default: BuildEnding(level); break;
		}
	}

	static void BuildStart()
	{
		var intro = Obj("Intro", typeof(MainStart)).GetComponent<MainStart>();
		intro.ui = Obj("UI");
		// Once hidden, the UI cannot be returned by GameObject.Find, so this field is the only
		// reference that reaches it.
		intro.ui.SetActive(false);
		intro.cursor = new Texture2D { name = "menu_cursor" };
		Obj("Background");
		// Every root has its own inactive child with the same name, Text, so each child is told
		// apart only through its uniquely named root, using FindChild, which searches direct
		// children whether active or not.
		foreach (var root in new[] { "TOULOUSE", "IAMGOD", "IINVENTED", "SOTHEY", "ATRENDEMOUS", "BUT", "WHAT", "NOW" })
			Child(Obj("root_" + root), "Text", false);
		Child(Obj("root_Adam"), "Adam", false);
		Child(Obj("root_Dieu"), "Dieu", false);
		var hand = Obj("root_Hand");
		foreach (var name in new[] { "Fond", "Text_HowTo", "Text_press" })
			Child(hand, name, false);
		// Only Sound_first starts playing now; Sound_second only gets its clip. The stub
		// AudioSource reports isPlaying for 30 seconds after Play.
		Audio(Obj("Sound_first"), "intro_music", 30).Play();
		Audio(Obj("Sound_second"), "menu_music", 30);
	}

	static void BuildRoue()
	{
		var cam = GameObject.Find("Main Camera");
		cam.AddComponent<Animator>();
		cam.AddComponent<Clickable>().cursor = new[] { new Texture2D { name = "cursor" }, new Texture2D { name = "cursor_pressed" } };
		// The body starts kinematic; brique and every object made by Falling are set up the same
		// way.
		Obj("roue", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(FallOnClick)).rigidbody2D.isKinematic = true;
		var carre = Obj("carre", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(Carre));
		Audio(carre, "victory", 2);
		// Order is fixed: index 0 is human1 and index 1 is human2.
		carre.GetComponent<Carre>().humans = new[] { Obj("human1", typeof(Animator)), Obj("human2", typeof(Animator)) };
		var man = Obj("homme", typeof(homme));
		Audio(man, "scream", 2);
		man.GetComponent<homme>().blood = Child(man, "blood", false);
		// The Image lets the host's show command print this object's fill amount.
		Obj("Timer", typeof(Image), typeof(Timer)).GetComponent<Timer>().timer = 30;
		Obj("Next", typeof(LoadNextLevel));
		var mono = Obj("monolithe", typeof(SpriteRenderer), typeof(ParticleSystem), typeof(Monolithe));
		Audio(mono, "monolith", 3);
		// Monolithe gets its own ParticleSystem through a field rather than a lookup, and scene
		// points at a separate empty object.
		mono.GetComponent<Monolithe>().sys = mono.GetComponent<ParticleSystem>();
		mono.GetComponent<Monolithe>().scene = Obj("scene");
		var ambient = Audio(Obj("ambient"), "ambient", 60);
		// With loop set, the stub's isPlaying stays true after the 60-second length has passed.
		ambient.loop = true;
		ambient.Play();
		Obj("panneau", typeof(MoveCamOnClick));
		Obj("caillou", typeof(KillOnClick));
		Obj("fleur", typeof(SpriteRenderer), typeof(testClick));
	}

	static void BuildArchimede()
	{
		var head = Obj("tete_archimede", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Archimede));
		Audio(head, "snore", 2);
		var archimede = head.GetComponent<Archimede>();
		archimede.awakeArchimede = Art("archimede_awake");
		archimede.hurt = Sound("hurt", 1);
		archimede.kiss = Sound("kiss", 1);
		Obj("corps_archimede_couche", typeof(Rigidbody2D), typeof(corps_archimede), typeof(archimede_couche));
		Obj("savon", typeof(SpriteRenderer), typeof(Dragable)).GetComponent<SpriteRenderer>().sortingOrder = 2;
		Audio(Obj("brique", typeof(Rigidbody2D), typeof(brique), typeof(FallOnClick)), "bonk", 1);
		// Find returns the brique made on the line above, because that object is active and at the
		// top level.
		GameObject.Find("brique").rigidbody2D.isKinematic = true;
		var bateau = Obj("bateau", typeof(Bateau), typeof(Dragable)).GetComponent<Bateau>();
		bateau.eurekaArchimede = Art("archimede_eureka");
		bateau.ohyeah = Sound("ohyeah", 2);
		Audio(Obj("collider_eau", typeof(collider_eau)), "splash", 1);
		Obj("collider_noyade");
		Obj("archi_Zzzzzzzzzzz");
		var bubbles = Obj("archi_zzzzzz", typeof(SpriteRenderer), typeof(Clignoter)).GetComponent<Clignoter>();
		bubbles.delta_time = 0.5f;
		bubbles.visible = true;
		Obj("archi_water").transform.position = new Vector3(0, -2, 0);
		Child(Obj("root_archimede_debout"), "archimede_debout", false);
		Audio(Obj("archi_tete_kiss"), "kiss", 1);
		Child(Obj("root_Sang"), "Sang", false);
		Obj("trans", typeof(Animator));
	}

	static void BuildJesus()
	{
		var jesus = Obj("Jesus", typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(ParticleSystem), typeof(Jesus));
		Audio(jesus, "toc", 1);
		jesus.transform.position = new Vector3(0, -1, 0);
		var wasted = Obj("Wasted", typeof(Text));
		Audio(wasted, "wasted", 2);
		jesus.GetComponent<Jesus>().text = wasted.GetComponent<Text>();
		var rocher = Obj("rocher", typeof(BoxCollider2D), typeof(Dragable));
		rocher.transform.position = new Vector3(3, 2, 0);
		// pierre carries the Rock script, and Rock is wired to the Jesus script and to rocher's
		// Dragable. The three objects start at different heights, with the floor below them at y
		// -5.
		var pierre = Obj("pierre", typeof(Rigidbody2D), typeof(Rock));
		Audio(pierre, "rumble", 1);
		pierre.transform.position = new Vector3(2, -1.155035f, 0);
		var rock = pierre.GetComponent<Rock>();
		rock.speed = 4;
		rock.jesus = jesus.GetComponent<Jesus>();
		rock.rock = rocher.GetComponent<Dragable>();
		Obj("Floor", typeof(BoxCollider2D)).transform.position = new Vector3(0, -5, 0);
	}

	static void BuildArthur()
	{
		var manager = Obj("Manager", typeof(ArthurManager));
		Audio(manager, "none", 1);
		var arthur = manager.GetComponent<ArthurManager>();
		arthur.arthur = Obj("Arthur", typeof(Animator)).transform;
		// Enumerable.Range(1, 5) yields 1 to 5, so Gift1 to Gift5 go through Player.Prefab in that
		// order, and only their transforms are kept.
		arthur.gift = Enumerable.Range(1, 5).Select(i => Player.Prefab(Obj("Gift" + i, typeof(SpriteRenderer))).transform).ToArray();
		// Index order: 0 is round_won, 1 is round_lost and 2 is fanfare.
		arthur.audios = new[] { Sound("round_won", 1), Sound("round_lost", 1), Sound("fanfare", 3) };
		Obj("Order", typeof(TextMesh));
		// Light1 to Light5 each get their own Sprite instance, all named light_on.
		for (int i = 1; i <= 5; i++)
			Obj("Light" + i, typeof(SpriteRenderer), typeof(LadderLight)).GetComponent<LadderLight>().on = Art("light_on");
	}

	static void BuildNewton()
	{
		Obj("Manager", typeof(NewtonManager));
		var go = Obj("Newton", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(Newton));
		Audio(go, "yay", 1);
		// Newton starts at y -2.5, the same value given to target_y below.
		go.transform.position = new Vector3(-8, -2.5f, 0);
		var newton = go.GetComponent<Newton>();
		newton.speed = 0.05f;
		newton.target_y = -2.5f;
		newton.sprite_width = 1.5f;
		newton.sprite_height = 2;
		newton.badImpact = Sound("bad_impact", 1);
		Falling("Apple");
		// GenericObject gets its extra script on top of the four components that Falling always
		// adds. Its sprites are book, shoe and pear, in that order.
		Falling("GenericObject", typeof(GenericObject)).GetComponent<GenericObject>().sprites = new[] { Art("book"), Art("shoe"), Art("pear") };
	}

	/// <summary>
	/// Adds SpriteRenderer, Rigidbody2D, BoxCollider2D and FallOnClick followed by any extra types,
	/// makes the body kinematic, and returns what Player.Prefab gives for the object. With no extra
	/// types, Concat adds nothing.
	/// </summary>
	static GameObject Falling(string name, params Type[] types)
	{
		var go = Obj(name, new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(FallOnClick) }.Concat(types).ToArray());
		go.rigidbody2D.isKinematic = true;
		return Player.Prefab(go);
	}

	static void BuildHitler()
	{
		var adolf = Obj("Adolf", typeof(HitlerPass));
		Audio(adolf, "laugh", 1);
		adolf.GetComponent<HitlerPass>().soundFinish = Sound("finish", 3);
		Obj("GunAdolf");
		Audio(Obj("Sound"), "drums", 1);
	}

	static void BuildDegaulle()
	{
		var degaulle = Obj("Degaulle", typeof(Animator));
		Audio(degaulle, "speech", 1);
		// Bulle, its answers and Fond are all created active, because Child applies the flag
		// passed to it.
		var bulle = Child(degaulle, "Bulle", true, typeof(SpriteRenderer), typeof(Choice));
		Audio(bulle, "none", 1);
		// Oui gets id 1 and Non gets id 2. Fond's field a keeps the Oui button.
		var oui = Answer(bulle, "Oui", 1);
		Answer(bulle, "Non", 2);
		var fond = Child(bulle, "Fond", true, typeof(SpriteRenderer), typeof(Phase)).GetComponent<Phase>();
		fond.phases = Arts("fond");
		fond.a = oui;
		var choice = bulle.GetComponent<Choice>();
		// Each of these is a top-level inactive object, which GameObject.Find skips, so Choice
		// reaches them only through these fields.
		choice.pluie = Hidden("pluie");
		choice.charles = Hidden("charles");
		choice.mustache = Hidden("mustache");
		choice.cthulhu = Hidden("cthulhu");
		choice.marianne = Hidden("marianne");
		choice.ctulululu = Hidden("ctulululu");
		// Index order: 0 is good, 1 is bad, 2 is horror and 3 is kaboom.
		choice.audios = new[] { Sound("good", 1), Sound("bad", 1), Sound("horror", 2), Sound("kaboom", 2) };
		choice.randA = new[] { Sound("blabla1", 1), Sound("blabla2", 1) };
	}

	/// <summary>
	/// Adds an active button under the bubble with the given id and five sprites named from the
	/// lowercased name; for example "Oui" gives oui0 to oui4.
	/// </summary>
	static answer Answer(GameObject bulle, string name, int id)
	{
		var button = Child(bulle, name, true, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(answer)).GetComponent<answer>();
		button.id = id;
		button.sprites = Arts(name.ToLower());
		return button;
	}

	static void BuildEnding(string level)
	{
		Audio(Obj("Music", typeof(WaitAudio)), level.ToLower() + "_music", 60);
		Obj("Skip", typeof(skip));
	}

	/// <summary>
	/// The stub's GameObject constructor adds the Transform and registers the object in the scene
	/// itself, so types lists only the extra components. They are added in the order given, and
	/// GetComponent returns the first match in that order.
	/// </summary>
	static GameObject Obj(string name, params Type[] types)
	{
		var go = new GameObject(name);
		foreach (var type in types)
			go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// Stub transforms hold world positions, so parenting does not move the child. It affects only
	/// activeInHierarchy, what Find can see, and FindChild.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active, params Type[] types)
	{
		var go = Obj(name, types);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject Hidden(string name)
	{
		var go = Obj(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Each call adds a new AudioSource, so two calls on one object would give two sources, and the
	/// audio property returns only the first one.
	/// </summary>
	static AudioSource Audio(GameObject go, string clip, float length)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = Sound(clip, length);
		return source;
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static Sprite[] Arts(string name)
	{
		// Suffixes run from 0 to 4; for example Arts("fond") gives fond0 to fond4.
		return Enumerable.Range(0, 5).Select(i => Art(name + i)).ToArray();
	}

	static AudioClip Sound(string name, float length)
	{
		// length is in seconds. The stub AudioSource compares elapsed time against it to decide
		// isPlaying.
		return new AudioClip { name = name, length = length };
	}
}

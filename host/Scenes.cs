// The two levels that the Unity project's scene files would hold, built in code with blank
// placeholder art (a name and a length) and wired as the inspector would: level 0 "Menu" and level 1
// "Game". The start and the tests both open them from here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register() {
		// Engine.Load and Application.LoadLevel index this array, so its order fixes the level
		// numbers: Menu is 0 and Game is 1. LoadLevel by name takes the first entry with that
		// name.
		Engine.levels = new (string, Action)[] { ("Menu", Menu), ("Game", Game) };
	}

	/// <summary>
	/// Objects are positioned on the ground plane: y is always 0, and x and z are relative to the
	/// parent. While a level builds, Engine.loading is true, so SetActive here wakes nothing.
	/// Engine.Load wakes the behaviours of active objects once the builder returns.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float z = 0, bool active = true) {
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, 0, z);
		g.SetActive(active);
		return g;
	}

	static AudioClip Sound(string name, float length = 1) { return new AudioClip { name = name, length = length }; }
	static AnimationClip Clip(string name, float length = 1) { return new AnimationClip { name = name, length = length }; }
	static Sprite Picture(string name) { return new Sprite { name = name }; }
	static Text Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>(); }
	/// <summary>
	/// Each call adds one more Animation. Animation.Play looks clips up by name in this array and
	/// only logs "has no clip" for a name that is missing.
	/// </summary>
	static void Clips(GameObject g, params AnimationClip[] clips) { g.AddComponent<Animation>().clips = clips; }

	static void Menu() {
		Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
		Make("_UNITY_ANALYTICS").AddComponent<splashImage>().splashSprite = Picture("splash");
		// The splash panel starts inactive, so Load does not wake its Image or PanelSplash. Its
		// child Logo is hidden too, because activeInHierarchy follows the parent. They wake on a
		// later SetActive(true).
		GameObject splash = Make("PnlSplash", active: false);
		splash.AddComponent<Image>();
		splash.AddComponent<PanelSplash>();
		Make("Logo", splash);
		GameObject loading = Make("PnlLoading");
		buttonSlider bar = loading.AddComponent<buttonSlider>();
		bar.jump = 25;
		bar.barvalue = Make("Slider", loading).AddComponent<Slider>();
		// Slider keeps its value between minValue 0 and this maxValue, so the bar reads 0 to 100.
		bar.barvalue.maxValue = 100;
		GameObject count = Make("BtnNotificationCount");
		Label("Text", count);
		ExtendedButtonControls buttons = Make("ExtendedButtons").AddComponent<ExtendedButtonControls>();
		buttons.ButtonsType = ExtendedButtonControls.ExtendedButtonType.Show;
		buttons.ButtonsMode = ExtendedButtonControls.ExtendedButtonsMode.AllButtons;
		buttons.PnlSplash = splash;
		buttons.PnlLoading = loading;
		buttons.BtnMoreGames = Make("BtnMoreGames");
		buttons.BtnVoteGame = Make("BtnVoteFor");
		buttons.BtnNotificationCount = count;
		buttons.NotificationSound = Sound("notification");
		buttons.NotificationSound_2 = Sound("notification2");
	}

	static void Game() {
		AnimationClip[] cameraClips = { Clip("cameraFront"), Clip("cameraSide"), Clip("cameraTop") };
		GameObject camera = Make("Main Camera", tag: "MainCamera", z: -6);
		camera.AddComponent<Camera>();
		Clips(camera, cameraClips);
		// CameraFollowExample reads the position in Awake, which runs after the builder.
		// resetCamera therefore returns the camera to (0, 0, -6).
		camera.AddComponent<CameraFollowExample>();

		GameObject levelSlider = Make("levelSlider");
		levelSlider.AddComponent<Slider>();
		Label("Text", levelSlider);
		GameObject level = Make("Level");
		Label("Text", Make("Level", level));
		Label("Text", Make("Level_hp", level));
		Make("questPanel");
		GameObject warning = Make("Image_player");
		warning.AddComponent<txtUyari>();
		warning.AddComponent<activeFalseObje>();
		Make("LevelUpEffect", tag: "levelupObj").AddComponent<activeFalseObje>();
		GameObject controls = Make("Controls");
		Label("RunText", controls);
		// The host's touch command finds this object by its name and sets the Horizontal and
		// Vertical axes on it.
		Make("CNJoystickMovement").AddComponent<CNAbstractController>();
		Make("StartPoint");
		Make("SwapA", tag: "swap", x: 20, z: 20);
		Make("SwapB", tag: "swap", x: -20, z: 20);

		GameObject player = Make("Player", tag: "Player");
		PlayerControls move = player.AddComponent<PlayerControls>();
		move.id = 2;
		move.animalSound = Sound("bear");
		// AudioSource.isPlaying stays true for the clip's length in scaled time, so each walk step
		// counts as playing for 0.4 s.
		move.walk = new[] { Sound("walk1", 0.4f), Sound("walk2", 0.4f), Sound("walk3", 0.4f) };
		move.run = new[] { Sound("run1", 0.3f), Sound("run2", 0.3f), Sound("run3", 0.3f) };
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		GameObject model = Make("Model", player);
		AnimationControl anim = model.AddComponent<AnimationControl>();
		anim.walk = new[] { Clip("walk") };
		anim.run = new[] { Clip("run", 0.8f) };
		anim.jumping = new[] { Clip("jump") };
		anim.atack = new[] { Clip("attack1", 0.8f), Clip("attack2", 0.8f) };
		anim.idle = new[] { Clip("idle1", 2), Clip("idle2", 2) };
		anim.hit = new[] { Clip("hit1", 0.5f), Clip("hit2", 0.5f) };
		anim.eating = new[] { Clip("eat", 2) };
		anim.death = new[] { Clip("death", 2) };
		anim.swap = Sound("swap");
		// The model's Animation holds every clip flattened in this order, so Play can find any of
		// them by name. If two clips share a name, the first match wins.
		Clips(model, new[] { anim.walk, anim.run, anim.jumping, anim.atack, anim.idle, anim.hit, anim.eating, anim.death }.SelectMany(c => c).ToArray());
		Make("levelSound", player).AddComponent<AudioSource>().clip = Sound("levelUp", 2);
		GameObject expText = Make("expText", player);
		Clips(expText, Clip("expAnimation"));
		Make("expText", expText).AddComponent<TextMesh>();
		health.damageText = Make("damageText", player);
		Clips(health.damageText, Clip("damageAnimation"));
		health.txtDamage = health.damageText.AddComponent<TextMesh>();
		// KeepOut takes Blood and its children out of Engine.objects. Find and tag searches then
		// miss it, Load does not wake it, and Step does not update it. Instantiate can still copy
		// it into the level, where the copy wakes at once.
		health.blood = Make("Blood");
		health.blood.AddComponent<DeadObje>();
		Engine.KeepOut(health.blood);

		// Lion gets animalID 1 and stands at (3, 0, 0), three units from the player. Buffalo gets
		// ID 3 and stands at (-40, 0, 0).
		Animal("Lion", 1, 3, 0);
		Animal("Buffalo", 3, -40, 0);
		GameObject woman = Make("Woman", tag: "human", z: -12);
		// The Woman's id keeps its default of 0, which selectAnimal's humanName reads as Woman.
		woman.AddComponent<humanAnimatorControl>().humanSound = Sound("woman");
		woman.AddComponent<humanHealth>();
		Make("Body", woman, "animal");
		GameObject bench = Make("Bench", tag: "other", x: 1);
		bench.AddComponent<cityObje>();
		// The bench collider is not a trigger. Engine.Triggers only pairs it with a trigger, but
		// Physics.OverlapSphere still finds it.
		bench.AddComponent<Collider>();
		Make("Broken", bench, active: false);
		GameObject pickup = Make("HealthPickup", z: 6);
		pickup.AddComponent<setHp>().healthClip = Sound("health");
		// The pickup at z 6 has radius 0.5, as does the player's CharacterController.
		// OnTriggerEnter fires when their centres come within 1 unit.
		pickup.AddComponent<Collider>().isTrigger = true;
		GameObject house = Make("House", z: 20);
		house.AddComponent<building>();
		Collider door = house.AddComponent<Collider>();
		door.isTrigger = true;
		// With radius 3, the house trigger at z 20 meets the player's 0.5 radius when their
		// centres are within 3.5 units.
		door.radius = 3;

		GameObject game = Make("Game");
		game.AddComponent<Game>();
		CanvasControl canvas = game.AddComponent<CanvasControl>();
		canvas.pausePanel = Make("PausePanel");
		canvas.FinishPanel = Make("FinishPanel");
		canvas.levelPanel = Make("LevelPanel");
		canvas._txtHeader = Label("Header", canvas.levelPanel);
		canvas._txtDesc = Label("Desc", canvas.levelPanel);
		canvas.kontrolPanel = new[] { controls };
		selectAnimal select = game.AddComponent<selectAnimal>();
		select.panel = Make("TargetPanel");
		select.otherAnimalHealth = Make("Health", select.panel).AddComponent<Slider>();
		select.otherAnimalImage = Make("Picture", select.panel).AddComponent<Image>();
		select.otherAnimalNameText = Label("Name", select.panel);
		select.otherAnimalHPText = Label("HP", select.panel);
		select.animalImage = Make("PlayerPicture").AddComponent<Image>();
		// Sprites are indexed by animalID - 1: Lion (1) gets "lion" and Buffalo (3) gets
		// "buffalo".
		select.otherImage = new[] { Picture("lion"), Picture("bear"), Picture("buffalo") };
		select.humanSprite = new[] { Picture("woman"), Picture("man") };
		game.AddComponent<UIControl_>();
		// cameraChange shares the same three clip objects as the camera's Animation.
		game.AddComponent<cameraChange>()._anim = cameraClips;
		game.AddComponent<Radar>();
	}

	static void Animal(string name, int id, float x, float z) {
		GameObject g = Make(name, tag: "animal", x: x, z: z);
		otherAnimal animal = g.AddComponent<otherAnimal>();
		animal.animalID = id;
		animal.animalSound = Sound(name.ToLower());
		g.AddComponent<otherAnimalHealth>();
		// The Ring starts hidden, so Find without inactive objects and tag searches skip it until
		// SetActive(true).
		Make("Ring", g, active: false);
	}
}

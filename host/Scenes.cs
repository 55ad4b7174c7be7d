// The two scenes, built in code as the engine's editor would have saved them: objects, prefabs,
// canvases, the buttons' wiring, and every value that the scripts read, set here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class Host
{
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		return go;
	}

	static GameObject MakeCanvas(string name, bool shown)
	{
		GameObject canvas = Make(name);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<EventSystem>();
		Show(canvas, shown);
		return canvas;
	}

	static void Show(GameObject canvas, bool shown)
	{
		canvas.GetComponent<Canvas>().enabled = shown;
		canvas.GetComponent<EventSystem>().enabled = shown;
	}

	static Text Label(GameObject canvas, string name, string text = "")
	{
		Text label = Make(name, canvas).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static void Box(GameObject go, float width, float height, bool trigger)
	{
		Collider2D box = go.AddComponent<Collider2D>();
		box.width = width;
		box.height = height;
		box.isTrigger = trigger;
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	GameObject Press(GameObject canvas, string word, Action<float> press)
	{
		GameObject button = Make(word, canvas);
		button.AddComponent<Button>();
		if (!buttons.ContainsKey(word))
		{
			buttons[word] = new List<KeyValuePair<GameObject, Action<float>>>();
		}
		buttons[word].Add(new KeyValuePair<GameObject, Action<float>>(button, press));
		return button;
	}

	// A health bar under a child canvas, as the wolf and the wall carry it.
	static void HealthBar(GameObject owner)
	{
		Make("Bar", Make("Canvas", owner));
	}

	void BuildStartMenu()
	{
		buttons.Clear();
		Make("SceneSelector").AddComponent<SceneSelector>();
		GameObject menu = MakeCanvas("MenuUI", true);
		menu.AddComponent<DisplayScore>().bestText = Label(menu, "best", "BEST : ");
		ToggleSound sound = menu.AddComponent<ToggleSound>();
		sound.buttonText = Label(menu, "sound state");
		sound.sound = Make("Main Camera").AddComponent<AudioListener>();
		sound.farSound = Make("Far Listener").AddComponent<AudioListener>();
		GPGSignIn games = menu.AddComponent<GPGSignIn>();
		Press(menu, "play", s => GameObject.Find("SceneSelector").GetComponent<SceneSelector>().LoadGame());
		Press(menu, "sound", s => sound.Toggle());
		Press(menu, "games", s => games.Expand());
		games.leaderboardsButton = Press(menu, "leaderboard", s => games.ShowLeaderBoard());
		games.achievementsButton = Press(menu, "achievements", s => games.ShowAchievements());
		games.leaderboardsButton.AddComponent<Image>().enabled = false;
		games.achievementsButton.AddComponent<Image>().enabled = false;
	}

	void BuildGame()
	{
		buttons.Clear();
		SceneSelector selector = Make("SceneSelector").AddComponent<SceneSelector>();
		AdScript ads = Make("Ads").AddComponent<AdScript>();
		GameObject playing = MakeCanvas("PlayingUI", true), pauseUI = MakeCanvas("PauseUI", false), tuto = MakeCanvas("TutorialUI", false);
		GameObject buildUI = MakeCanvas("BuildUI", false), upgradeUI = MakeCanvas("UpgradeUI", false), end = MakeCanvas("EndUI", false);

		Pause pause = Make("Pause").AddComponent<Pause>();
		pause.ads = ads;
		pause.pauseUI = pauseUI;
		pause.playUI = playing;

		Ressources ressources = Make("Ressources").AddComponent<Ressources>();
		ressources.foodText = Label(playing, "food");
		ressources.woodText = Label(playing, "wood");
		ressources.ironText = Label(playing, "iron");

		UpgradeScript upgrade = upgradeUI.AddComponent<UpgradeScript>();
		upgrade.inflationRate = 1.5f;
		upgrade.ressources = ressources;

		// The player: body and sword, with its legs and bust drawn apart.
		GameObject player = Make("Player", null, "Player");
		player.transform.position = new Vector3(0, -2.5f, 0);
		Box(player, 0.6f, 1.5f, false);
		player.AddComponent<Rigidbody2D>();
		AudioSource playerAudio = player.AddComponent<AudioSource>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.speed = 0.06f;
		movement.anim = player.AddComponent<Animator>();
		movement.bustTransform = Make("Bust", player).transform;
		GameObject legs = Make("Legs", player);
		movement.legsAnimator = legs.AddComponent<Animator>();
		movement.legsSpriteRenderer = legs.AddComponent<SpriteRenderer>();
		movement.legsSprite = Art("legs");
		PlayerLife life = player.AddComponent<PlayerLife>();
		life.initialMaxLife = 100;
		life.initialHealPerSecond = 2;
		life.upgrade = upgrade;
		life.lifeBar = Make("life", playing).AddComponent<Slider>();
		PlayerAttack attack = player.AddComponent<PlayerAttack>();
		attack.anim = movement.anim;
		attack.initialDamage = 4;
		attack.upgrade = upgrade;
		GameObject sword = Make("Sword", movement.bustTransform.gameObject);
		PlaySound swordSound = sword.AddComponent<PlaySound>();
		swordSound.audio = sword.AddComponent<AudioSource>();
		swordSound.clip = new AudioClip { name = "sword" };
		swordSound.gain = 1;
		upgrade.swordSprite = sword.AddComponent<SpriteRenderer>();
		upgrade.sword_1 = Art("sword_1");
		upgrade.sword_2 = Art("sword_2");
		upgrade.sword_3 = Art("sword_3");
		upgrade.sword_4 = Art("sword_4");

		Parallax background = Make("Background").AddComponent<Parallax>();
		background.player = player;
		background.speed = 0.5f;

		GameObject scoreObject = Make("Score");
		Score score = scoreObject.AddComponent<Score>();
		score.timeCounter = Label(playing, "time", "00 : 00");
		score.playingUI = playing;
		score.thisUI = end;
		score.ads = ads;
		score.pause = pause;
		score.playerAudio = playerAudio;
		score.horrorSound = new AudioClip { name = "horror" };
		score.gpgService = scoreObject.AddComponent<GPG>();
		score.swordAudio = swordSound;
		Label(end, "title", "GAME OVER");
		Label(end, "labels", "TIME\nKILLS\nWOOD\nIRON");
		score.details = Label(end, "details");
		score.scoreText = Label(end, "score", "SCORE : ");
		score.bestText = Label(end, "best", "BEST : ");
		life.score = score;

		// The ground and what grows on it.
		GameObject floorObject = Make("Floor");
		Make("Tile", floorObject);
		FloorGenerator floor = floorObject.AddComponent<FloorGenerator>();
		floor.floor = floorObject;
		floor.player = player;
		floor.treeChance = 6;
		floor.rockChance = 8;
		floor.tile = Make("Tile");
		GameObject tree = Make("Tree", null, "Tree");
		tree.AddComponent<SpriteRenderer>();
		TreeBehaviour treeBehaviour = tree.AddComponent<TreeBehaviour>();
		treeBehaviour.maxWood = 10;
		treeBehaviour.initialCutSpeed = 1;
		treeBehaviour.generationDelay = 2;
		treeBehaviour.aliveTreeSprite = Art("tree");
		treeBehaviour.deadTreeSprite = Art("dead tree");
		floor.tree = tree;
		GameObject rock = Make("Rock", null, "Rock");
		RockBehaviour rockBehaviour = rock.AddComponent<RockBehaviour>();
		rockBehaviour.maxIron = 5;
		rockBehaviour.initialMineSpeed = 1;
		floor.rock = rock;
		GameObject fire = Make("campfire", null, "Fire");
		fire.AddComponent<Fire>().range = 1.5f;
		floor.fire = fire;

		// Wolves, their corpses and the meat they leave.
		GameObject meat = Make("meat");
		meat.AddComponent<MeatLoot>().disappearDelay = 10;
		Box(meat, 0.5f, 0.5f, true);
		GameObject dyingWolf = Make("dead wolf");
		WolfDying dying = dyingWolf.AddComponent<WolfDying>();
		dying.deathDelay = 1;
		dying.lootChance = 2;
		dying.meat = meat;
		GameObject wolf = Make("Wolf", null, "Wolf");
		Box(wolf, 1, 1, false);
		wolf.AddComponent<Rigidbody2D>();
		wolf.AddComponent<AudioSource>();
		WolfBehaviourScript wolfBehaviour = wolf.AddComponent<WolfBehaviourScript>();
		wolfBehaviour.maxLife = 10;
		wolfBehaviour.speed = 0.03f;
		wolfBehaviour.damage = 3;
		wolfBehaviour.anim = wolf.AddComponent<Animator>();
		wolfBehaviour.dyingWolf = dyingWolf;
		wolfBehaviour.clip = new AudioClip { name = "growl" };
		HealthBar(wolf);
		WolfGenerator wolves = Make("WolfArmy").AddComponent<WolfGenerator>();
		wolves.firstDelay = 5;
		wolves.delay = 6;
		wolves.wolf = wolf;
		wolves.floor = floorObject;
		wolves.player = player;
		wolves.floorGene = floor;

		// Traps and the build panel.
		GameObject wall = Make("wall");
		WallTrap wallTrap = wall.AddComponent<WallTrap>();
		wallTrap.maxHealth = 10;
		wallTrap.damage = 2;
		Box(wall, 0.4f, 1.5f, false);
		Box(wall, 1.2f, 1.5f, true);
		HealthBar(wall);
		GameObject spikes = Make("spikes");
		SpikeTrap spikeTrap = spikes.AddComponent<SpikeTrap>();
		spikeTrap.uses = 3;
		spikeTrap.dammage = 4;
		Box(spikes, 0.8f, 0.5f, true);

		Building building = buildUI.AddComponent<Building>();
		building.playerHealth = life;
		building.mealEffect = 30;
		building.ressources = ressources;
		building.fire = fire;
		building.wallTrap = wall;
		building.spikeTrap = spikes;
		building.player = player;
		building.playerMov = movement;
		building.traps = Make("Traps");
		building.fireButton = Press(buildUI, "campfire", s => { building.buildFire(); building.Open(); });
		building.fireWood = Label(buildUI, "campfire wood");
		building.fireIron = Label(buildUI, "campfire iron");
		building.wallButton = Press(buildUI, "wall", s => { building.buildWall(); building.Open(); });
		building.wallWood = Label(buildUI, "wall wood");
		building.wallIron = Label(buildUI, "wall iron");
		building.spikeButton = Press(buildUI, "spikes", s => { building.buildSpikes(); building.Open(); });
		building.spikeWood = Label(buildUI, "spikes wood");
		building.spikeIron = Label(buildUI, "spikes iron");
		building.mealButton = Press(buildUI, "meal", s => { building.prepareMeal(); building.Open(); });
		building.mealFood = Label(buildUI, "meal food");
		Press(buildUI, "close", s => Show(buildUI, false));

		// The upgrade panel.
		upgrade.swordButton = Press(upgradeUI, "sword", s => { upgrade.UpgradeSword(); upgrade.Open(); });
		upgrade.swordWood = Label(upgradeUI, "sword wood");
		upgrade.swordIron = Label(upgradeUI, "sword iron");
		upgrade.swordDescription = Label(upgradeUI, "sword next");
		upgrade.axeButton = Press(upgradeUI, "axe", s => { upgrade.UpgradeAxe(); upgrade.Open(); });
		upgrade.axeWood = Label(upgradeUI, "axe wood");
		upgrade.axeIron = Label(upgradeUI, "axe iron");
		upgrade.axeDescription = Label(upgradeUI, "axe next");
		upgrade.pickaxeButton = Press(upgradeUI, "pickaxe", s => { upgrade.UpgradePickaxe(); upgrade.Open(); });
		upgrade.pickaxeWood = Label(upgradeUI, "pickaxe wood");
		upgrade.pickaxeIron = Label(upgradeUI, "pickaxe iron");
		upgrade.pickaxeDescription = Label(upgradeUI, "pickaxe next");
		upgrade.fireButton = Press(upgradeUI, "fire", s => { upgrade.UpgradeFire(); upgrade.Open(); });
		upgrade.fireWood = Label(upgradeUI, "fire wood");
		upgrade.fireIron = Label(upgradeUI, "fire iron");
		upgrade.fireDescription = Label(upgradeUI, "fire next");
		Press(upgradeUI, "close", s => Show(upgradeUI, false));

		// The playing canvas.
		movement.leftButton = Press(playing, "left", s => { movement.LeftTouchedOn(); Frames(s); movement.LeftTouchedOff(); });
		movement.rightButton = Press(playing, "right", s => { movement.RightTouchedOn(); Frames(s); movement.RightTouchedOff(); });
		attack.button = Press(playing, "attack", s => { attack.Touch(); movement.ResetAttackTime(); swordSound.startPlay = true; });
		Press(playing, "build", s => { Show(buildUI, true); building.Open(); });
		Press(playing, "upgrade", s => { Show(upgradeUI, true); upgrade.Open(); });
		Press(playing, "pause", s => { pause.PauseGame(); Show(playing, false); Show(pauseUI, true); });

		// The pause menu and the tutorial.
		Tutorial tutorial = tuto.AddComponent<Tutorial>();
		tutorial.titleText = Label(tuto, "title");
		tutorial.explanationText = Label(tuto, "explanation");
		tutorial.image = Make("picture", tuto).AddComponent<Image>();
		tutorial.pause = pause;
		tutorial.playingUI = playing;
		tutorial.tuto = tuto;
		tutorial.illustration_1 = Art("illustration_1");
		tutorial.illustration_2 = Art("illustration_2");
		tutorial.illustration_3 = Art("illustration_3");
		tutorial.illustration_4 = Art("illustration_4");
		tutorial.illustration_6 = Art("illustration_6");
		tutorial.illustration_7 = Art("illustration_7");
		tutorial.illustration_8 = Art("illustration_8");
		tutorial.illustration_9 = Art("illustration_9");
		Press(tuto, "back", s => tutorial.stepDown());
		Press(tuto, "next", s => tutorial.StepUp());
		Press(tuto, "close", s => { Show(tuto, false); Show(playing, true); pause.PlayGame(); });
		Label(pauseUI, "title", "PAUSE");
		Press(pauseUI, "resume", s => { pause.PlayGame(); Show(pauseUI, false); Show(playing, true); });
		Press(pauseUI, "tutorial", s => { tutorial.Reset(); tutorial.Load(); Show(pauseUI, false); Show(tuto, true); });
		Press(pauseUI, "menu", s => selector.LoadMenu());
		Press(end, "restart", s => score.Restart());
		Press(end, "menu", s => selector.LoadMenu());

		foreach (GameObject prefab in new[] { floor.tile, tree, rock, fire, meat, dyingWolf, wolf, wall, spikes })
		{
			Engine.Prefab(prefab);
		}
	}
}

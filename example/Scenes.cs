// The host's scenes, built in code as Unity's editor would have saved them, with the object names
// that the start's commands use. Art is blank: markers, lights and posters have placeholder
// materials, and audio clips are silent, of set lengths.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Made once in Register and shared by every scene load, so the menu's Setting and the trains'
	/// TrainSound hold the same mixers and snapshots.
	/// </summary>
	public static AudioMixer menuMixer, trainMixer;

	public static void Register ()
	{
		// The first snapshot named is the mixer's current one at the start: unPaused here, and
		// OnGround for the train mixer.
		menuMixer = new AudioMixer("MenuMixer", new[] { "FX", "bgMusic" }, "unPaused", "paused");
		trainMixer = new AudioMixer("TrainMixer", new[] { "TrainAudio" }, "OnGround", "OnBridge", "InTunnel", "Indoor", "Outdoor", "Paused");
		// Each scene is a builder that Player.Load runs after killing the old scene's objects that
		// are not kept; Main boots Splash.
		Player.scenes["Splash"] = SplashScene;
		Player.scenes["MainMenu"] = MainMenuScene;
		Player.scenes["Gameplay"] = GameplayScene;
	}

	/// <summary>
	/// x, y and z are world coordinates, because the position is set before parenting and the
	/// parent setter keeps the world place. Obj("Wheel", car, 0, 0, -4) under a car at z -4
	/// therefore lands on the car's own origin.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>Adds a component and sets its fields, public or serialized, by name.</summary>
	static T Add<T> (GameObject g, params object[] fields) where T : Component, new()
	{
		// Fields come in name and value pairs and are set right after the component is added,
		// which is before any Start, since only a later Frame sends Start. Private fields count,
		// but only those declared on T itself. An unknown name makes GetField return null and
		// SetValue throw.
		T c = g.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
		return c;
	}

	static GameObject Mark (string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Renderer>();
		return g;
	}

	static Slider Slide (string name, GameObject parent, float min, float max, bool whole = false) =>
		Add<Slider>(Obj(name, parent), "minValue", min, "maxValue", max, "wholeNumbers", whole);

	static Text Label (string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

	/// <summary>
	/// One channel at 1000 samples a second, so the clip lasts the given seconds: Clip("Horn",
	/// 1.5f) has 1500 samples and a length of 1.5 s.
	/// </summary>
	static AudioClip Clip (string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

	static void SplashScene ()
	{
		GameObject splash = Obj("Splash");
		// The splash's loader is a bl_SceneLoader on the same object, added in the same call.
		Add<Splash>(splash, "loader", splash.AddComponent<bl_SceneLoader>());
	}

	static void MainMenuScene ()
	{
		Obj("Loader").AddComponent<bl_SceneLoader>();

		GameObject settings = Obj("Settings");
		Slider sfx = Slide("SfxSlider", settings, -80, 0), music = Slide("MusicSlider", settings, -80, 0);
		Setting setting = Add<Setting>(settings, "sfx", sfx, "_bgMusic", music, "_audioMixer", menuMixer, "_TrainAudioMixer", trainMixer);
		// Slider changes reach Setting only through these listeners.
		sfx.onValueChanged.AddListener(setting.sfxHandler);
		music.onValueChanged.AddListener(setting.musicHandler);

		GameObject sound = Obj("SoundController"), container = Obj("AudioContainer", sound);
		Obj("Music", container).AddComponent<AudioSource>();
		// Three music clips of 4, 7 and 10 s. The snapshots are looked up by name in menuMixer,
		// and an unknown name would give null.
		Add<soundControll>(sound, "BG_Music", new[] { Clip("Morning", 4), Clip("Rails", 7), Clip("Evening", 10) }, "AudioContainer", container,
			"mainMixer", menuMixer, "paused", menuMixer.FindSnapshot("paused"), "unPaused", menuMixer.FindSnapshot("unPaused"));

		Obj("CarSelection").AddComponent<CarSelection>();

		GameObject store = Obj("Store");
		var levels = new Slider[3];
		var shops = new Button[3];
		var prices = new Text[3];
		// Three store items numbered from 1. Each has a whole-number level slider from 1 to 5 that
		// starts at 1, a shop button with an image, a price label and an item button. Index i in
		// the arrays is item i + 1.
		for (int i = 0; i < 3; i++)
		{
			levels[i] = Slide("Level" + (i + 1), store, 1, 5, true);
			levels[i].value = 1;
			GameObject shop = Obj("shope_" + (i + 1), store);
			shop.AddComponent<Image>();
			shops[i] = shop.AddComponent<Button>();
			prices[i] = Label("Price" + (i + 1), store);
			Obj("shopeItem_" + (i + 1), store).AddComponent<Button>();
		}
		Obj("upgrade_1", store).AddComponent<Button>();
		Add<Store>(store, "currentItemLevel", levels, "shopButton", shops, "TotalCoin", Label("Coins", store), "updatePrice", prices);

		Add<audioManager>(Obj("AudioManager"), "hornSound", Clip("Horn", 1.5f), "buttonSound", Clip("Click", 0.2f));

		// The menu train follows four points at the corners of a 20 by 20 square at speed 5, and
		// the menu camera follows the train.
		GameObject path = Obj("MenuPath"), train = Obj("MenuTrain");
		Mark("Point0", path, 0, 0, 0);
		Mark("Point1", path, 20, 0, 0);
		Mark("Point2", path, 20, 0, 20);
		Mark("Point3", path, 0, 0, 20);
		Add<PathFollow>(train, "path", path.transform, "speed", 5f);
		Obj("MenuTrainWheel", train).AddComponent<enemyTrainWheelRotation>();
		Add<SmoothFollowCSharp>(Obj("MenuCamera"), "target", train.transform);
	}

	static void GameplayScene ()
	{
		GameObject markers = Obj("VehiclePositions"), paths = Obj("EnemyPaths");
		// 21 markers, Position0 to Position20, 100 apart along X from 0 to 2000.
		for (int i = 0; i < 21; i++)
			Mark("Position" + i, markers, i * 100, 0, 0);
		for (int i = 0; i < 32; i++)
		{
			// 32 enemy paths, each with two points 100 apart along Z at X = i * 100. Every path
			// starts inactive, so GameObject.Find skips it and its scripts get no messages until
			// something activates it.
			GameObject enemyPath = Obj("EnemyPath" + i, paths), points = Obj("Waypoints", enemyPath);
			Mark("Point0", points, i * 100, 0, 300);
			Mark("Point1", points, i * 100, 0, 400);
			enemyPath.SetActive(false);
		}

		GameObject gameplay = Obj("GamePlay"), camera = Obj("Main Camera");
		// CarGameplay shares this object with LoadTrain and CamHandler, and they reach one another
		// with GetComponent.
		Add<CarGameplay>(gameplay);
		// levelSuffle holds 0 to 19. The train, parking area and enemy prefabs have been taken out
		// of Player.objects by Player.Asset, so neither Find nor the host sees them, and they get
		// no messages.
		Add<LoadTrain>(gameplay, "vehiclePostion", markers, "enemyPath", paths, "levelSuffle", Enumerable.Range(0, 20).ToArray(),
			"Train", new[] { Train(1), Train(2), Train(3) }, "ParkingArea", new[] { ParkingArea() }, "enemy", new[] { EnemyTrain() });
		// CamHandler starts on preset 0, the indoor view at 0 to 0.5 away. changeCamera steps 0,
		// 1, 2 and back to 0, and passes the index to the engine's TrainSound.
		Add<CamHandler>(gameplay, "cameraController", camera.AddComponent<ARPGFollowCameraController>(), "cameraModes", new[] {
			new currentCameraMode { minDistance = 0, maxDistance = 0.5f, targetHeight = 0.3f, camXAngel = 0 },
			new currentCameraMode { minDistance = 7, maxDistance = 15, targetHeight = 1.5f, camXAngel = 20 },
			new currentCameraMode { minDistance = 20, maxDistance = 30, targetHeight = 2, camXAngel = 60, camYOffsetAngel = 5 } });

		GameObject control = Obj("TrainSpeedControl");
		Slider accelerator = Slide("Accelerator", control, 0, 1);
		// The accelerator and both control buttons start non-interactable; TrainSpeedControl still
		// reads the slider's value every frame.
		accelerator.interactable = false;
		Add<TrainSpeedControl>(control, "accelerator", accelerator);

		GameObject brake = Obj("Brake"), brakeDown = Obj("BrakeDown", brake);
		// BrakeDown starts hidden.
		brakeDown.SetActive(false);
		Add<Breake>(brake, "breakLevel", Slide("BrakeLevel", brake, 0, 1), "brake_down", brakeDown);

		GameObject controls = Obj("Controls");
		Button[] buttons = { Obj("CameraButton", controls).AddComponent<Button>(), Obj("HornButton", controls).AddComponent<Button>() };
		buttons[0].interactable = buttons[1].interactable = false;
		GameObject tutorial = Obj("Tutorial"), hands = Obj("Hands", tutorial);
		for (int i = 0; i < 9; i++)
			Obj("Hand" + i, hands);
		// Four pointers, Pointer0 to Pointer3, and nine hands under Hands. The tutorial gets the
		// same accelerator slider and buttons as the controls.
		Add<Tutorial>(tutorial, "pointer", Enumerable.Range(0, 4).Select(i => Obj("Pointer" + i, tutorial)).ToArray(), "msg_bar", Obj("MessageBar", tutorial),
			"msg", Label("Message", tutorial), "bttn", Obj("NextButton", tutorial), "buttns", buttons, "slider", accelerator, "_msgField", Label("Hint", tutorial), "hands", hands);

		// The crossing is at z -300. AiPosition is also at world z -300, so it sits on the
		// crossing's origin, because Obj takes world places.
		GameObject crossing = Obj("Crossing", null, 0, 0, -300), aiPosition = Obj("AiPosition", crossing, 0, 0, -300);
		// Two lights at X = 3 and X = -3, each with Red, Yellow and Green children in that order.
		CrossingLight[] lights = Enumerable.Range(0, 2).Select(i => Obj("CrossingLight" + i, crossing, 3 - 6 * i, 0, -300)).Select(l =>
			Add<CrossingLight>(l, "lights", new[] { Obj("Red", l), Obj("Yellow", l), Obj("Green", l) })).ToArray();
		// Two trigger boxes of 4 by 4 by 1 at z -294 and -288, which is 6 and 12 from the crossing
		// along Z.
		Add<BoxCollider>(Obj("trainCrossComplete", crossing, 0, 0, -294), "isTrigger", true, "size", new Vector3(4, 4, 1));
		Add<BoxCollider>(Obj("trainCrossCompleteDestroyTrain", crossing, 0, 0, -288), "isTrigger", true, "size", new Vector3(4, 4, 1));
		Add<CrossingController>(crossing, "stopperLight", lights, "AiPostion", aiPosition.transform, "trainPrefab", AiTrain());

		GameObject gate = Obj("Gate"), leftGate = Obj("LeftGate", gate), rightGate = Obj("RightGate", gate);
		leftGate.AddComponent<Animator>();
		rightGate.AddComponent<Animator>();
		Add<GateAnimation>(gate, "lGate", new[] { leftGate }, "rGate", new[] { rightGate });

		GameObject junction = Obj("Junction"), trackA = Obj("TrackA", junction), trackB = Obj("TrackB", junction);
		trackA.AddComponent<MeshCollider>();
		trackB.AddComponent<MeshCollider>();
		Add<D>(junction, "collider", new[] { trackA, trackB }, "readyForTrackChange", true);

		GameObject sign = Obj("SpeedSign");
		// Nine poster materials, named 10 to 120 and then none, in this order.
		Add<SpeedTrackChange>(sign, "poster", Mark("Poster", sign),
			"speedMaterial", new[] { "10", "30", "40", "50", "60", "80", "100", "120", "none" }.Select(n => new Material(n)).ToArray());

		GameObject stoper = Obj("ParkingStoper");
		Add<ParkingStoper>(stoper, "lights", new[] { Mark("LampA", stoper), Mark("LampB", stoper) },
			"materialsOn", new[] { new Material("LightOn") }, "materialsOff", new[] { new Material("LightOff") });

		GameObject passengers = Obj("Passengers");
		// Each group gets two passengers 2 apart on X at z -5, each with an Animation; the door
		// marker is at z 5.
		GameObject Group (string name)
		{
			GameObject group = Obj(name, passengers);
			for (int i = 0; i < 2; i++)
				Obj(name + "Passenger" + i, group, 2 * i, 0, -5).AddComponent<Animation>();
			return group;
		}
		Add<TrainCharactorAnimation>(passengers, "passengerIn", new[] { Group("Boarding") }, "passengerOut", new[] { Group("Leaving") },
			"triggerObj", new[] { Mark("Door", passengers, 1, 0, 5) });

		GameObject tracks = Obj("Tracks");
		// The path editor's currentPath is a track with a speed limit of 60, RearLeft drive and
		// bridge sound.
		Add<PathEditor>(Obj("PathEditor", tracks), "currentTrack", new currentPath { speedLimit = true, TrainSpeedLimitOnTrack = 60,
			trackDrive = pathMode.TrackType.RearLeft, trackSoundType = pathMode.TrackSoundType.OnBridge });
		// Track_1 to Track_3 carry Stoper components with default settings.
		for (int i = 1; i <= 3; i++)
			Obj("Track_" + i, tracks).AddComponent<Stoper>();

		Obj("Loader").AddComponent<bl_SceneLoader>();
	}

	/// <summary>Train1..3: the player's trains, with the engine at child 0 and its camera anchor at the engine's child 2.</summary>
	static GameObject Train (int number)
	{
		// Engine is made first, so it is child 0, which CamHandler, CarGameplay and
		// TrainSpeedControl reach with GetChild(0).
		GameObject train = Obj("Train" + number), engine = Obj("Engine", train);
		// Layer 8 is set on the train's root only; its children keep layer 0.
		train.layer = 8;
		train.AddComponent<Rigidbody>();
		train.AddComponent<TrainMoveScript>();
		Obj("Cab", engine);
		Obj("Coach", engine);
		// Cab and Coach come first, so CameraAnchor is the engine's child 2.
		Obj("CameraAnchor", engine, 0, 3, -2);
		// Each call adds another AudioSource with its own 2 s clip to the engine, so the engine
		// carries four. GetComponent<AudioSource> on it returns the first one, EngineLoop.
		AudioSource Source (string clip)
		{
			AudioSource source = engine.AddComponent<AudioSource>();
			source.clip = Clip(clip, 2);
			return source;
		}
		Add<TrainSound>(engine, "engineSource", Source("EngineLoop"), "trackSource", Source("TrackLoop"), "brakeSource", Source("Brake"),
			"hornSource", Source("Horn"), "enginePitchMin", 0.5f, "trackPitchMin", 0.5f,
			"trainOnGround", trainMixer.FindSnapshot("OnGround"), "trainOnAir", trainMixer.FindSnapshot("OnBridge"),
			"trainInTunnel", trainMixer.FindSnapshot("InTunnel"), "trainIndoor", trainMixer.FindSnapshot("Indoor"),
			"trainOutDoor", trainMixer.FindSnapshot("Outdoor"), "pauseSnapshot", trainMixer.FindSnapshot("Paused"));
		// The throttle lives on the engine, where TrainSpeedControl writes it and CarGameplay
		// reads it.
		engine.AddComponent<TraiAcceleration>();
		// Two wheels at z 2 and z -2, under the train's root rather than the engine.
		for (int i = 0; i < 2; i++)
			Obj("Wheel" + i, train, 0, 0, 2 - 4 * i).AddComponent<WheelRotation>();
		Player.Asset(train);
		return train;
	}

	/// <summary>A station's parking area, with its ParkingTrigger on child 5.</summary>
	static GameObject ParkingArea ()
	{
		GameObject area = Obj("ParkingArea");
		for (int i = 0; i < 5; i++)
			Obj("Platform" + i, area);
		// Five platforms come first, so ParkingTrigger is child 5.
		Obj("ParkingTrigger", area).AddComponent<ParkingTrigger>();
		Player.Asset(area);
		return area;
	}

	static GameObject EnemyTrain ()
	{
		GameObject enemy = Obj("EnemyTrain"), engine = Obj("EnemyEngine", enemy);
		engine.AddComponent<PathFollow>();
		Obj("EnemyWheel", engine).AddComponent<enemyTrainWheelRotation>();
		Player.Asset(enemy);
		return enemy;
	}

	/// <summary>The crossing's AI train: three cars in a row along Z, each with its wheels.</summary>
	static GameObject AiTrain ()
	{
		GameObject train = Obj("AiTrain");
		for (int i = 0; i < 3; i++)
		{
			// Cars are at z 0, -4 and -8. Each wheel is placed at its own car's z, so it sits on
			// that car's origin.
			GameObject car = Obj("Car" + i, train, 0, 0, -4 * i);
			car.AddComponent<Rigidbody>();
			Add<BoxCollider>(car, "size", new Vector3(2, 2, 3));
			// Each car has its own Rigidbody, collider, mover and wheel turner.
			car.AddComponent<MoveTrainAI>();
			Add<WheelRot>(car, "wheels", new[] { Obj("Wheel", car, 0, 0, -4 * i) });
		}
		Player.Asset(train);
		return train;
	}
}

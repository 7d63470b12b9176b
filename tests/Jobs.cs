/*
 * Runs one scenario per game feature. Each test boots a scene through Game.Start on a fresh
 * temporary save file, drives it with text commands through Game.Run, then finds objects by name
 * with Game.Obj and Game.Get to check their components, saved values and mixer snapshots. Timings
 * are pinned by bracketing a threshold between two waits. Lines passed to Game.Start become
 * key=value entries in the save file. Game.Restart reuses that same file, which lets a test check
 * what survives a new start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each thing the game does, through the start's scenes and commands.
/// </summary>
public class Jobs
{
	[Fact]
	public void Splash_loads_the_menu_after_three_and_a_half_seconds ()
	{
		Game.Start("Splash");
		// At 3.4 seconds the menu's Store must not exist yet; 0.2 later, 3.6 in total, it must, so
		// the switch falls between the two.
		Game.Run("wait 3.4");
		Assert.Null(Game.Obj("Store"));
		Game.Run("wait 0.2");
		Assert.NotNull(Game.Obj("Store"));
	}

	[Fact]
	public void Settings_set_the_mixers_and_are_read_back_on_the_next_start ()
	{
		Game.Start("MainMenu");
		Game.Run("slide SfxSlider -20", "slide MusicSlider -35");
		// Restart points PLAYER_PREFS at the same file, so what the slide commands stored is still
		// there for the new start to read.
		Game.Restart("MainMenu");
		Game.Run("wait 0.1");
		Assert.Equal(-20, Game.Get<Slider>("SfxSlider").value);
		Assert.Equal(-35, Game.Get<Slider>("MusicSlider").value);
		Scenes.menuMixer.GetFloat("FX", out float fx);
		Scenes.menuMixer.GetFloat("bgMusic", out float music);
		Scenes.trainMixer.GetFloat("TrainAudio", out float train);
		// The train mixer's TrainAudio is expected to follow the effects slider, -20, not the
		// music one.
		Assert.Equal((-20f, -35f, -20f), (fx, music, train));
	}

	[Fact]
	public void Background_music_changes_track_pauses_and_outlives_the_menu ()
	{
		Game.Start("MainMenu");
		Game.Run("wait 0.1");
		AudioSource music = Game.Get<AudioSource>("Music");
		Assert.True(music.isPlaying);
		// Game.Run returns what was printed, so the track change is detected by its log line
		// within 10.1 seconds of waiting.
		Assert.Contains("Track Changed", Game.Run("wait 10.1"));
		Game.Run("send SoundController _paused");
		Assert.EndsWith("snapshot=paused", Scenes.menuMixer.ToString());
		Game.Run("send SoundController _UnPaused", "send Loader LoadLevel Gameplay", "wait 0.1");
		Assert.EndsWith("snapshot=unPaused", Scenes.menuMixer.ToString());
		// The same AudioSource instance after loading Gameplay shows the music object outlived the
		// scene change.
		Assert.Same(music, Game.Get<AudioSource>("Music"));
		Game.Run("send Loader LoadLevel MainMenu", "wait 0.1");
		// Going back to the menu must not leave a second soundControll beside the one that was
		// kept.
		Assert.Single(Player.objects, g => g.GetComponent<soundControll>() != null);
	}

	[Fact]
	public void Car_choice_sets_store_prices_and_the_level_train ()
	{
		Game.Start("MainMenu");
		Game.Run("wait 0.1", "send CarSelection selectCar 3", "send Store getData");
		// With no saved upgrades, car 3 prices its first upgrade at 5000; in Rules the same item
		// at level 3 costs 11000.
		Assert.Equal("5000", Game.Get<Text>("Price1").text);
		Game.Run("send Loader LoadLevel Gameplay", "wait 0.1");
		// The spawned player train is named after car 3, the choice made in the menu.
		Assert.Equal("Train3(Clone)", Game.Get<CarGameplay>("GamePlay").MainPlayer.name);
	}

	[Fact]
	public void Store_buys_an_upgrade_with_saved_coins ()
	{
		Game.Start("MainMenu", "Coin=5000");
		// The seeded 5000 coins pay for one upgrade of car 2's first item. Coins drop to 2000, so
		// the upgrade cost 3000. Level2 rises to 2, and the next price shown is 5000.
		Game.Run("wait 0.1", "send CarSelection selectCar 2", "send Store getData", "send Store Mall shope_2", "send Store Mall shopeItem_1", "send Store Mall upgrade_1");
		// Choosing shope_2 dims the shope_1 tab to half alpha.
		Assert.Equal(0.5f, Game.Get<Image>("shope_1").color.a);
		Assert.Equal("2000", Game.Get<Text>("Coins").text);
		Assert.Equal(2, Game.Get<Slider>("Level2").value);
		Assert.Equal("5000", Game.Get<Text>("Price2").text);
		// Both the balance and the item level are saved; the level's key begins with the chosen
		// car number, 2.
		Assert.Equal((2000, 2), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("2_shope_2_1")));
	}

	[Fact]
	public void Level_load_places_train_parking_enemy_and_camera ()
	{
		Game.Start("Gameplay");
		CarGameplay gameplay = Game.Get<CarGameplay>("GamePlay");
		// Level 6: the train at marker 8, parking at marker 7 on the right, an enemy on path 7.
		gameplay.currentlevel = 5;
		// Both values are changed after Start but before the first wait, and the checks below
		// expect the level built from them.
		Game.Get<LoadTrain>("GamePlay").enemyPresent[5][0] = 1;
		Game.Run("wait 0.1");
		Assert.Equal(Game.Obj("Position8").transform.position, gameplay.MainPlayer.transform.position);
		Assert.Equal(Game.Obj("Position7").transform.position, gameplay.parkingArea[0].transform.position);
		Assert.True(gameplay.parkingArea[0].transform.GetChild(5).GetComponent<ParkingTrigger>().LeftRight);
		Assert.Same(Game.Obj("EnemyPath7").transform, gameplay.EnemyTrain.transform.parent);
		Assert.True(gameplay.EnemyTrain.activeInHierarchy);
		// The follow camera targets the third child of the train's first child, not the train
		// root.
		Assert.Same(gameplay.MainPlayer.transform.GetChild(0).GetChild(2), Game.Get<ARPGFollowCameraController>("Main Camera").target);
	}

	[Fact]
	public void Accelerator_speeds_the_train_its_sound_and_wheels ()
	{
		Game.Start("Gameplay");
		// The first wait runs past one second, where the sounds test shows the engine sound
		// starting, so the pitch checks below are made on playing sources.
		Game.Run("wait 1.1", "slide Accelerator 1", "wait 2");
		CarGameplay gameplay = Game.Get<CarGameplay>("GamePlay");
		Transform train = gameplay.MainPlayer.transform;
		TrainSound sound = train.GetChild(0).GetComponent<TrainSound>();
		Assert.Equal(1, train.GetChild(0).GetComponent<TraiAcceleration>().accelerationInput);
		Assert.Equal(1, removeTag.engineSpeed);
		// After two seconds at full throttle the speed must lie between 19 and 21 inclusive.
		Assert.InRange(gameplay.speed, 19, 21);
		Assert.Equal(1, sound.engineSource.pitch);
		Assert.True(sound.trackSource.pitch > sound.trackPitchMin);
		// A non-identity local rotation on the second child shows the wheels have turned.
		Assert.NotEqual(Quaternion.identity, train.GetChild(1).localRotation);
		Assert.Equal(1, train.GetComponent<Rigidbody>().drag);
	}

	[Fact]
	public void Brake_ramps_slows_the_train_cuts_the_throttle_and_sounds ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1", "slide Accelerator 1", "wait 2");
		CarGameplay gameplay = Game.Get<CarGameplay>("GamePlay");
		GameObject engine = gameplay.MainPlayer.transform.GetChild(0).gameObject;
		// The speed is taken before braking so the drop over the next second can be measured; it
		// must exceed 5.
		float speed = gameplay.speed;
		Game.Run("send Brake BreakDown", "wait 1");
		// BrakeLevel ramps rather than jumps: above 0.9 after one second held down, below 0.1 one
		// second after release.
		Assert.True(Game.Get<Slider>("BrakeLevel").value > 0.9f);
		Assert.True(Game.Obj("BrakeDown").activeSelf);
		// Braking forces the throttle input to 0 even though the Accelerator slider was left at 1.
		Assert.Equal(0, engine.GetComponent<TraiAcceleration>().accelerationInput);
		Assert.True(engine.GetComponent<TrainSound>().brakeSource.isPlaying);
		Assert.True(gameplay.speed < speed - 5);
		Game.Run("send Brake BreakUp", "wait 1");
		Assert.True(Game.Get<Slider>("BrakeLevel").value < 0.1f);
		Assert.False(Game.Obj("BrakeDown").activeSelf);
		Assert.False(engine.GetComponent<TrainSound>().brakeSource.isPlaying);
	}

	[Fact]
	public void Train_sounds_start_after_a_second_and_follow_horn_and_place ()
	{
		Game.Start("Gameplay");
		// At 0.9 seconds the engine is silent; after 0.2 more, 1.1 in total, all three sources
		// play, so the sounds start in between.
		Game.Run("wait 0.9");
		TrainSound sound = Game.Get<TrainSound>("Engine");
		Assert.False(sound.engineSource.isPlaying);
		Game.Run("wait 0.2", "send Engine AudioState true horn", "send Engine changeTrainSnapshot 2");
		Assert.True(sound.engineSource.isPlaying && sound.trackSource.isPlaying && sound.hornSource.isPlaying);
		Assert.EndsWith("snapshot=InTunnel", Scenes.trainMixer.ToString());
	}

	[Fact]
	public void Cameras_follow_their_targets_and_step_through_presets ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1", "send GamePlay changeCamera", "wait 0.1");
		ARPGFollowCameraController camera = Game.Get<ARPGFollowCameraController>("Main Camera");
		// One changeCamera press gives the preset with minimum distance 7 and x angle 20, and
		// switches the train mixer to Outdoor.
		Assert.Equal((7f, 20f), (camera.minDistance, camera.camXAngle));
		Assert.EndsWith("snapshot=Outdoor", Scenes.trainMixer.ToString());
		// The camera must sit 7 to 15 units from a point 1.5 above its target.
		Assert.InRange(Vector3.Distance(camera.target.position + Vector3.up * 1.5f, camera.transform.position), 7, 15);
		Game.Run("send GamePlay changeCamera", "send GamePlay changeCamera");
		// Two more presses reach the preset with maximum distance 0.5 and the Indoor snapshot.
		Assert.Equal(0.5f, camera.maxDistance);
		Assert.EndsWith("snapshot=Indoor", Scenes.trainMixer.ToString());

		// A second Start in the same test boots the menu on a new save file.
		Game.Start("MainMenu");
		Game.Run("wait 2");
		Vector3 gap = Game.Obj("MenuTrain").transform.position - Game.Obj("MenuCamera").transform.position;
		// Only the horizontal gap counts: y is zeroed, and the length must equal 10 at two decimal
		// places.
		Assert.Equal(10, new Vector3(gap.x, 0, gap.z).magnitude, 2);
	}

	[Fact]
	public void Tutorial_steps_hints_and_hands_control_back ()
	{
		Game.Start("Gameplay");
		// One step forward moves from the first hint to the second, Hand0 to Hand1.
		Game.Run("wait 0.1", "send Tutorial tute 1");
		Assert.True(Game.Obj("Hand1").activeSelf);
		Assert.False(Game.Obj("Hand0").activeSelf);
		Assert.Equal("TOTAL STATIONS IN ROUTE", Game.Get<Text>("Hint").text);
		// Three next commands close the tutorial and clear _tutactive. The Accelerator and camera
		// button become usable again.
		Game.Run("send Tutorial next", "send Tutorial next", "send Tutorial next");
		Assert.False(Game.Obj("Tutorial").activeSelf);
		Assert.False(Game.Get<CarGameplay>("GamePlay")._tutactive);
		Assert.True(Game.Get<Slider>("Accelerator").interactable && Game.Get<Button>("CameraButton").interactable);
	}

	[Fact]
	public void Crossing_train_runs_through_its_phases_by_itself ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1", "send Crossing Phase1", "wait 0.1");
		CrossingController crossing = Game.Get<CrossingController>("Crossing");
		Transform car = Game.Obj("Car0").transform;
		Assert.True(Game.Obj("Red").activeSelf);
		// Right after Phase1 the light is red and checkCrossingState reports false, while the
		// car's wheel child has already turned.
		Assert.False(crossing.checkCrossingState());
		Assert.NotEqual(Quaternion.identity, car.GetChild(0).localRotation);
		Game.Run("wait 1.5");
		// 1.5 seconds later the light is green and the state is true.
		Assert.True(Game.Obj("Green").activeSelf && !Game.Obj("Red").activeSelf);
		Assert.True(crossing.checkCrossingState());
		Game.Run("send Crossing trainMovingState false");
		(Vector3 position, Quaternion wheel) = (car.position, car.GetChild(0).localRotation);
		Game.Run("wait 0.5");
		Assert.Equal((position, wheel), (car.position, car.GetChild(0).localRotation));
		Game.Run("send Crossing trainMovingState true", "wait 2.5");
		// After moving again for 2.5 seconds, the AI train has no children left.
		Assert.Equal(0, Game.Obj("AiTrain(Clone)").transform.childCount);
	}

	[Fact]
	public void Gate_keys_set_every_gate ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1", "key B 0.1");
		// Holding key B for 0.1 seconds sets gateOpen to 2 on both gate animators. Key C then sets
		// it to 0, and gateState 1 sets it to 1.
		Assert.Equal(2, Game.Get<Animator>("LeftGate").GetInteger("gateOpen"));
		Assert.Equal(2, Game.Get<Animator>("RightGate").GetInteger("gateOpen"));
		Game.Run("key C 0.1");
		Assert.Equal(0, Game.Get<Animator>("RightGate").GetInteger("gateOpen"));
		Game.Run("send Gate gateState 1");
		Assert.Equal(1, Game.Get<Animator>("LeftGate").GetInteger("gateOpen"));
	}

	[Fact]
	public void Junction_enables_the_chosen_track ()
	{
		Game.Start("Gameplay");
		// No wait is run, so ChangeTrack must act without any frame; track 2 leaves only TrackB's
		// collider enabled.
		Game.Run("send Junction ChangeTrack 2");
		Assert.False(Game.Get<MeshCollider>("TrackA").enabled);
		Assert.True(Game.Get<MeshCollider>("TrackB").enabled);
	}

	[Fact]
	public void Speed_sign_shows_the_limit ()
	{
		Game.Start("Gameplay");
		// Limit 60 on sign 0 puts the material named 60 on the Poster renderer.
		Game.Run("send SpeedSign cgangeMat 0 60");
		Assert.Equal("60", Game.Get<Renderer>("Poster").material.name);
	}

	[Fact]
	public void Parking_barrier_blinks_and_lowers_after_four_seconds ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1");
		// The lamps swap materials: A on and B off at 0.1 seconds, the reverse at 0.3.
		Assert.Equal(("LightOn", "LightOff"), (Game.Get<Renderer>("LampA").material.name, Game.Get<Renderer>("LampB").material.name));
		Game.Run("wait 0.2");
		Assert.Equal(("LightOff", "LightOn"), (Game.Get<Renderer>("LampA").material.name, Game.Get<Renderer>("LampB").material.name));
		// 3.9 seconds after _startRotation the barrier is still at 0 degrees to one decimal.
		// Fifteen more seconds bring it to 280, rounded to a whole degree.
		Game.Run("send ParkingStoper _startRotation", "wait 3.9");
		Transform barrier = Game.Obj("ParkingStoper").transform;
		Assert.Equal(0, barrier.eulerAngles.z, 1);
		Game.Run("wait 15");
		Assert.Equal(280, barrier.eulerAngles.z, 0);
	}

	[Fact]
	public void Passengers_walk_to_the_door_and_go_back ()
	{
		Game.Start("Gameplay");
		Game.Run("wait 0.1");
		GameObject passenger = Game.Obj("BoardingPassenger0");
		Vector3 start = passenger.transform.position, door = Game.Obj("Door").transform.position;
		Assert.False(passenger.activeSelf);
		// Four seconds after activeAnimation the passenger is shown, plays walkCycle and is more
		// than 0.1 closer to the door.
		Game.Run("send Passengers activeAnimation", "wait 4");
		Assert.True(passenger.activeSelf && passenger.GetComponent<Animation>().IsPlaying("walkCycle"));
		Assert.True(Vector3.Distance(passenger.transform.position, door) < Vector3.Distance(start, door) - 0.1f);
		// deactiveAnimation hides it at once, returns it to its start position and plays Ideal.
		Game.Run("send Passengers deactiveAnimation");
		Assert.False(passenger.activeSelf);
		Assert.Equal(start, passenger.transform.position);
		Assert.True(passenger.GetComponent<Animation>().IsPlaying("Ideal"));
	}

	[Fact]
	public void Path_follower_wraps_forward_and_backward ()
	{
		Game.Start("MainMenu");
		Game.Run("wait 0.1");
		PathFollow train = Game.Get<PathFollow>("MenuTrain");
		// After 0.1 seconds the menu train heads for point 1 and its wheel has turned.
		Assert.Equal(1, train.currentPoint);
		Assert.NotEqual(Quaternion.identity, Game.Obj("MenuTrainWheel").transform.localRotation);
		// Twelve seconds later the index has wrapped forward to 0. Set to Backward, it goes from 0
		// down to 3 within 4 seconds.
		Game.Run("wait 12");
		Assert.Equal(0, train.currentPoint);
		train.PlayerDirection = PathFollow.direction.Backward;
		Game.Run("wait 4");
		Assert.Equal(3, train.currentPoint);
	}

	[Fact]
	public void Path_editor_copies_its_settings_onto_a_track ()
	{
		Game.Start("Gameplay");
		Game.Run("send PathEditor SetTrackValue Track_2");
		Stoper track = Game.Get<Stoper>("Track_2");
		// SetTrackValue copies drive RearLeft, sound type OnBridge, the speed-limit flag and limit
		// 60 onto Track_2's Stoper.
		Assert.Equal((DriveType.RearLeft, _TrackSoundType.OnBridge, true, "60"), (track.trainDrive, track.trackSoundType, track.speedLimit, track.TrainSpeedLimit));
		// GetTargetChildIndex prints its result, so the captured output, trimmed, is compared with
		// 0.
		Assert.Equal("0", Game.Run("send PathEditor GetTargetChildIndex").Trim());
	}

	[Fact]
	public void Button_sound_is_added_stopped ()
	{
		Game.Start("MainMenu");
		Game.Run("send AudioManager addSoundToScene");
		AudioSource source = Game.Get<AudioSource>("AudioManager");
		// The added source holds the Click clip, is not playing and uses custom rolloff.
		Assert.Equal(("Click", false, AudioRolloffMode.Custom), (source.clip.name, source.isPlaying, source.rolloffMode));
	}
}

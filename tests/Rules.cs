/*
 * Checks the branches behind the features: refusals, fallbacks, stops at both ends of a sequence
 * and settings that change a default. Each test is driven through Game.Start and Game.Run like the
 * feature tests and checked on named objects, printed output and saved values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the game rests on.
/// </summary>
public class Rules
{
	[Fact]
	public void Store_prices_by_car_and_level_and_refuses_without_coins ()
	{
		// The seeded save holds 10000 coins and car 3's first item already at level 3, whose next
		// upgrade is priced 11000.
		Game.Start("MainMenu", "Coin=10000", "3_shope_1_1=3");
		Game.Run("wait 0.1", "send CarSelection selectCar 3", "send Store getData");
		Assert.Equal("11000", Game.Get<Text>("Price1").text);
		// The refusal is printed and nothing changes: coins stay 10000 on screen and in the save,
		// and the level stays 3.
		Assert.Contains("You have insufficent coin", Game.Run("send Store Mall upgrade_1"));
		Assert.Equal("10000", Game.Get<Text>("Coins").text);
		Assert.Equal(3, Game.Get<Slider>("Level1").value);
		Assert.Equal(10000, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void Junction_waits_until_ready_and_falls_back_to_its_default ()
	{
		Game.Start("Gameplay");
		D junction = Game.Get<D>("Junction");
		MeshCollider a = Game.Get<MeshCollider>("TrackA"), b = Game.Get<MeshCollider>("TrackB");
		Game.Run("send Junction ChangeTrack 1");
		Assert.True(a.enabled && !b.enabled);
		// With readyForTrackChange off, the request for track 2 is ignored and TrackA stays on.
		junction.readyForTrackChange = false;
		Game.Run("send Junction ChangeTrack 2");
		Assert.True(a.enabled && !b.enabled);
		junction.readyForTrackChange = true;
		junction.defaultDirection = 2;
		// For 5 the junction falls back to defaultDirection, 2, and enables TrackB.
		Game.Run("send Junction ChangeTrack 5");
		Assert.True(!a.enabled && b.enabled);
	}

	[Fact]
	public void Speed_sign_takes_the_ninth_material_for_unknown_limits ()
	{
		Game.Start("Gameplay");
		// Sign 4 with the text 60.0 shows the material named none rather than 60.
		Game.Run("send SpeedSign cgangeMat 4 60.0");
		Assert.Equal("none", Game.Get<Renderer>("Poster").material.name);
	}

	[Fact]
	public void Tutorial_stops_at_the_first_hint_and_closes_past_the_last ()
	{
		Game.Start("Gameplay");
		// Stepping back on the first hint stays at Hand0. Eight steps forward reach Hand8 with the
		// tutorial still open, and a ninth prints CLOSE TUT and closes it.
		Game.Run("wait 0.1", "send Tutorial tute -1");
		Assert.True(Game.Obj("Hand0").activeSelf);
		for (int i = 0; i < 8; i++)
			Game.Run("send Tutorial tute 1");
		Assert.True(Game.Obj("Tutorial").activeSelf && Game.Obj("Hand8").activeSelf);
		Assert.Contains("CLOSE TUT", Game.Run("send Tutorial tute 1"));
		Assert.False(Game.Obj("Tutorial").activeSelf);
	}

	[Fact]
	public void Crossing_lights_stay_when_light_mode_is_off ()
	{
		Game.Start("Gameplay");
		Game.Get<CrossingController>("Crossing").lightMode = false;
		// With lightMode off, changeLightMode prints the mode and leaves Green on and Yellow off.
		Assert.Contains("lightMode False", Game.Run("wait 0.1", "send Crossing changeLightMode 1"));
		Assert.True(Game.Obj("Green").activeSelf && !Game.Obj("Yellow").activeSelf);
		Assert.False(Game.Get<CrossingController>("Crossing").checkCrossingState());
	}

	[Fact]
	public void Spawn_marker_with_a_rotation_other_than_1_turns_around ()
	{
		Game.Start("Gameplay");
		// Rotation 2 in entry [0][0] turns both the train and its marker to 180 degrees, while the
		// parking area stays at 0.
		Game.Get<LoadTrain>("GamePlay").playerRotation[0][0] = 2;
		Game.Run("wait 0.1");
		CarGameplay gameplay = Game.Get<CarGameplay>("GamePlay");
		Assert.Equal(180, gameplay.MainPlayer.transform.eulerAngles.y, 2);
		Assert.Equal(180, Game.Obj("Position0").transform.eulerAngles.y, 2);
		Assert.Equal(0, gameplay.parkingArea[0].transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Train_snapshot_above_2_keeps_the_place_from_before_the_pause ()
	{
		Game.Start("Gameplay");
		// Snapshot 1 followed by 0 with true leaves Paused. Then 5, above 2, restores OnBridge,
		// the place set before the pause.
		Game.Run("wait 0.1", "send Engine changeTrainSnapshot 1", "send Engine changeTrainSnapshot 0 true");
		Assert.EndsWith("snapshot=Paused", Scenes.trainMixer.ToString());
		Game.Run("send Engine changeTrainSnapshot 5");
		Assert.EndsWith("snapshot=OnBridge", Scenes.trainMixer.ToString());
		Game.Run("send Engine changeTrainSnapshot -1");
		Assert.Contains("waiting for new cam angle", Game.Run("send Engine changeTrainCameraSnapshot -1"));
		Assert.EndsWith("snapshot=InTunnel", Scenes.trainMixer.ToString());
	}

	[Fact]
	public void Start_says_what_it_cannot_do_and_goes_on ()
	{
		Game.Start("Gameplay");
		// The first four commands name an object that does not exist, a method it lacks, a bad
		// argument and an unknown command. Exactly five lines come back, and the last command
		// still disables TrackA.
		string log = Game.Run("send Nobody next", "send Junction nothing", "send Junction ChangeTrack x", "fly", "send Junction ChangeTrack 2");
		Assert.Equal(5, log.Trim().Split('\n').Length);
		Assert.False(Game.Get<MeshCollider>("TrackA").enabled);
	}
}

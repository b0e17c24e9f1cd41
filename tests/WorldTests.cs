/*
 * Tests the city systems of the "game" scene at level 2: each test opens it with saved progress,
 * advances frames or sends input through Do, then checks scene objects and components. Traffic
 * culling, the street-car trigger and the light-driven node flags depend on the player's position
 * or on frame counts.
 */
using System;
using UnityEngine;
using Xunit;

// The city around the player.
public class WorldTests : Play {
	static Car[] Traffic () {
		// Keeps only cars with a spawnbot set, so cars without a spawner are left out of the
		// counts.
		return Array.FindAll ((Car[])UnityEngine.Object.FindObjectsOfType (typeof (Car)), c => c.spawnbot != null);
	}

	[Fact]
	public void TrafficFillsTheWaypointsDrivesAndIsCulledFarFromThePlayer () {
		Open ("game", "LevelCurrent=2");
		spawnbotonwp spawner = Get<spawnbotonwp> ("Traffic");
		Do ("frames 100");
		Assert.Equal (4, spawner.countbot);
		Assert.Equal (4, Traffic ().Length);
		Car car = Traffic () [0];
		Transform start = car.current_wp;
		// Steps one frame at a time, for at most 300 frames, until the car's current waypoint
		// changes.
		for (int i = 0; i < 300 && car.current_wp == start; i++) Do ("frames 1");
		Assert.Contains (car.current_wp, start.GetComponent<WP> ().next_wps);
		// Killing one spawned car lowers the spawner's count from 4 to 3.
		Do ("click Car_player1 DieCar");
		Assert.Equal (3, spawner.countbot);
		// At x 1000 the player is far from every waypoint, so all spawned cars go and the count
		// drops to 0; at the origin again it fills back to 4.
		Get<Transform> ("Player").position = new Vector3 (1000, 0, 0);
		Do ("frames 100");
		Assert.Empty (Traffic ());
		Assert.Equal (0, spawner.countbot);
		Get<Transform> ("Player").position = Vector3.zero;
		Do ("frames 100");
		Assert.Equal (4, Traffic ().Length);
	}

	[Fact]
	public void AChaserFollowsItsTargetAndACarTriggerPushesItsCarOnceThePlayerEntered () {
		Open ("game", "LevelCurrent=2");
		Do ("frames 50");
		Assert.True (Get<Transform> ("Chaser").position.z > -29);
		Assert.False (Get<Renderer> ("StreetCarBody").enabled);
		Do ("enter CarTriggerZone Street");
		Assert.Equal (22, Get<Transform> ("StreetCar").position.z);
		// The Street car sits at z 22 before the player has entered; after the player enters, the
		// next Street entry moves it to z 24.
		Do ("enter CarTriggerZone Player", "enter CarTriggerZone Street");
		Assert.Equal (24, Get<Transform> ("StreetCar").position.z);
	}

	[Fact]
	public void NodesLinkAndFollowTheirLightAndAnAIWalksThem () {
		Open ("game", "LevelCurrent=2");
		AI walker = Get<AI> ("Walker");
		Assert.Equal ("Node1", walker.FindStartNode ().name);
		Assert.Equal ("Node2", Get<Waypoint> ("Node1").possibleNodes [0].name);
		Assert.Equal ("Node1", Get<Waypoint> ("Node4").possibleNodes [0].name);
		Assert.Equal (Color.red, Get<Light> ("TrafficLight").color);
		// The light turns green by frame 360 and Node1 is flagged red; the flag clears by frame
		// 560 and the light is red again by frame 860.
		Do ("frames 360");
		Assert.Equal (Color.green, Get<Light> ("TrafficLight").color);
		Assert.True (Get<Waypoint> ("Node1").redLight);
		Assert.NotNull (walker.preNode);
		Assert.NotEqual ("Node1", walker.curNode.name);
		Do ("frames 200");
		Assert.False (Get<Waypoint> ("Node1").redLight);
		Do ("frames 300");
		Assert.Equal (Color.red, Get<Light> ("TrafficLight").color);
	}

	[Fact]
	public void SceneryTurnsHidesPinsAndMirrors () {
		Open ("game", "LevelCurrent=2");
		Get<Transform> ("PinnedPanel").localPosition = new Vector3 (5, 5, 0);
		Do ("enter Probe House1", "frames 50");
		Assert.Equal (40, Get<Transform> ("Mill").eulerAngles.z, 1);
		Assert.True (Exists ("TreeNear"));
		Assert.False (Exists ("TreeFar"));
		Assert.False (Exists ("Bird"));
		Assert.True (Exists ("House1"));
		Assert.False (Exists ("House2"));
		Assert.False (Exists ("Probe"));
		Assert.Equal (Vector3.zero, Get<Transform> ("PinnedPanel").localPosition);
		Assert.Equal ("CITY", TextOf ("Shadow"));
		// Adds a step to the scene load that untags TreeNear, TreeFar and Dog, so the reload
		// checks Bird with those tags cleared.
		Engine.scenes ["game"] += () => GameObject.Find ("TreeNear").tag = GameObject.Find ("TreeFar").tag = GameObject.Find ("Dog").tag = "Untagged";
		Open ("game", "LevelCurrent=2");
		Do ("frames 1");
		Assert.False (Exists ("Bird"));
	}

	[Fact]
	public void TheDebugCameraCountsSpawnsOnTheGroundAndLoadsTheNextScene () {
		Open ("game", "LevelCurrent=2");
		CameraGUI gui = Get<CameraGUI> ("Camera");
		Assert.Equal (4, gui.x);
		Assert.Equal (1, gui.y);
		// A click at the screen centre spawns a pedestrian at (0, -20, 0) and raises the camera's
		// y count from 1 to 2.
		Do ("fire 640 360", "frames 1");
		Assert.Equal (new Vector3 (0, -20, 0), Get<Transform> ("Pedestrian(Clone)").position);
		Assert.Equal (2, gui.y);
		Do ("gui Next Scene", "frames 1");
		Assert.Equal ("menu", Engine.scene);
	}
}

// The Home and Game scenes as Unity's scene files would hold them: the objects, their places and
// the inspector's wiring, no art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Builds the menu objects and wires each button straight to a MainMenu method.
	/// </summary>
	public static void Home ()
	{
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.MenuUI = new GameObject ("MenuUI");
		Button ("Play", menu.MenuUI, menu.PlayButton);
		Button ("Garage", menu.MenuUI, menu.Garage);
		menu.Coins = Child ("Coins", menu.MenuUI).AddComponent<Text> ();
		// Top-level and 1080 to the side, so GarageUI starts away from MenuUI.
		menu.GarageUI = Child ("GarageUI", null, 1080, 0);
		Button ("Back", menu.GarageUI, menu.Backtomenu);
		menu.CarParents = Child ("CarParents", menu.GarageUI).transform;
		// Each car button gets a Model and a Lock child carrying the same index.
		for (int i = 0; i < 3; i++) {
			GameObject car = Button ("Car" + i, menu.CarParents.gameObject, menu.UnlockCar);
			Child ("Model" + i, car);
			Child ("Lock" + i, car);
		}
	}

	public static void Game ()
	{
		GameObject manager = new GameObject ("GameManager");
		GameManager game = manager.AddComponent<GameManager> ();
		// The sources are named "car" and "skid", the names that AudioManager.PlaySound and
		// StopSound match on.
		manager.AddComponent<AudioManager> ().Sounds = new AudioSource[] { Child ("car", manager).AddComponent<AudioSource> (), Child ("skid", manager).AddComponent<AudioSource> () };
		manager.AddComponent<AdManager> ();
		game.HUDUI = new GameObject ("HUDUI");
		game.CurrentCoinsToEarn = Child ("target", game.HUDUI).AddComponent<Text> ();
		game.CoincCOllectedfill = Child ("fill", game.HUDUI).AddComponent<Image> ();
		game.LevelCompleteUI = new GameObject ("LevelCompleteUI");
		Button ("Next", game.LevelCompleteUI, game.NextButton);
		Button ("Home", game.LevelCompleteUI, game.HomeButton);
		game.GameOverUI = new GameObject ("GameOverUI");
		Button ("Restart", game.GameOverUI, game.RestartGame);
		Button ("Home", game.GameOverUI, game.HomeButton);
		// The first Street is taken out of the scene as the prefab, so its scripts never run. The
		// second call leaves a live block at the origin as the first one.
		game.StreetPrefabs = new GameObject[] { Engine.Prefab (Street ()) };
		game.HitEffect = Engine.Prefab (new GameObject ("HitEffect"));
		Street ();

		GameObject mover = new GameObject ("Mover");
		move drive = mover.AddComponent<move> ();
		drive.speed = 10;
		drive.MaxSpeed = 10;
		// Car() is called twice: once for the prefab of later cars, and once for the first car.
		// The first car is parented to the mover; because setting a parent keeps the world
		// position, it stays at the origin.
		drive.PlayerPrefab = Engine.Prefab (Car ()).transform;
		drive.playerTrans = Car ().transform;
		drive.playerTrans.parent = mover.transform;
		// A 1×1 trigger 30 ahead of the mover, which moves with it.
		Box ("Spawner", mover, 0, 30, 1, 1, true).AddComponent<Destoyoncollision> ();

		// The camera is top-level at z -10. PoliceCar rides 5 behind it as its child.
		FollowPlayer follow = Child ("Main Camera", null, 0, -10).AddComponent<FollowPlayer> ();
		follow.target = mover.transform;
		follow.PoliceCar = Child ("PoliceCar", follow.gameObject, 0, -5);
		Child ("Skyline", null, 0, 270).AddComponent<CityMover> ().Speed = -30;
	}

	static GameObject Car ()
	{
		// A solid 2×4 box. Its kinematic Rigidbody holds a flag only.
		GameObject car = Box ("Player", null, 0, 0, 2, 4, false);
		Player player = car.AddComponent<Player> ();
		car.AddComponent<Rigidbody> ().isKinematic = true;
		player.Cars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// All three models start hidden.
			player.Cars [i] = Child ("Model" + i, car);
			player.Cars [i].SetActive (false);
		}
		// At local z -2, the rear edge of the 4-long body.
		player.Skids = new GameObject[] { Child ("Skid", car, 0, -2) };
		player.Skids [0].SetActive (false);
		return car;
	}

	// A block 100 long. Zones along the lane: Forward, Right, Forward, Left, Forward. Beside the
	// Right and Left zones, parked cars bound a free bay (z 12 to 30, and 54 to 70).
	static GameObject Street ()
	{
		GameObject street = new GameObject ("Street");
		// At z 100, the block's far end.
		GameObject spawnPos = Child ("SpawnPos", street, 0, 100);
		spawnPos.AddComponent<DestroyonBecomeInvisible> ();
		street.AddComponent<CityPrefab> ().SpawnPos = spawnPos.transform;
		// A trigger box 20 wide that covers the whole block.
		Box ("City", street, 0, 50, 20, 100, true).tag = "City";
		Zone (street, ParkDirection.Forward, 0, 10);
		Zone (street, ParkDirection.Right, 10, 35);
		Zone (street, ParkDirection.Forward, 35, 50);
		Zone (street, ParkDirection.Left, 50, 85);
		Zone (street, ParkDirection.Forward, 85, 100);
		// Pairs of (x, z). Right-side cars at z 10 and 32 span 8–12 and 30–34, which leaves the
		// bay from 12 to 30. The left-side cars at 52 and 72 leave 54 to 70.
		float[] parked = { 5, 10, 5, 32, -5, 52, -5, 72 };
		for (int i = 0; i < parked.Length; i += 2) {
			Box ("ParkedCar", street, parked [i], parked [i + 1], 2, 4, false).AddComponent<Rigidbody> ();
		}
		// Spans z 85–100 on the left, beside the last Forward zone.
		Box ("WrongPlace", street, -5, 92.5f, 6, 15, true);
		// Solid walls 1.2 wide at x ±9, so their inner faces sit at ±8.4 along the whole block.
		Box ("Limit", street, 9, 50, 1.2f, 100, false);
		Box ("Limit", street, -9, 50, 1.2f, 100, false);
		return street;
	}

	static void Zone (GameObject street, ParkDirection side, float from, float to)
	{
		// Centred between from and to. For example, the Right zone from 10 to 35 gets z 22.5 and
		// length 25.
		Box ("Zone", street, 0, (from + to) / 2, 16, to - from, true).AddComponent<SetPlayerDirection> ().p = side;
	}

	static GameObject Box (string name, GameObject parent, float x, float z, float width, float length, bool trigger)
	{
		GameObject box = Child (name, parent, x, z);
		Collider collider = box.AddComponent<Collider> ();
		// Every box is 1 high and stands at y 0, so any two boxes always overlap in height.
		collider.size = new Vector3 (width, 1, length);
		collider.isTrigger = trigger;
		return box;
	}

	static GameObject Button (string name, GameObject parent, Action click)
	{
		GameObject button = Child (name, parent);
		button.AddComponent<Button> ().onClick.AddListener (click);
		return button;
	}

	static GameObject Child (string name, GameObject parent, float x = 0, float z = 0)
	{
		GameObject child = new GameObject (name);
		// The parent is set before localPosition, so x and z are taken relative to the parent. A
		// null parent makes the object top-level.
		child.transform.parent = parent?.transform;
		child.transform.localPosition = new Vector3 (x, 0, z);
		return child;
	}
}

// One test a job, each a typed session through Play's scenes, then the branches the jobs rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests : IDisposable
{
	/// <summary>
	/// Each test gets its own empty prefs file, so saved coins, cars and levels don't carry over.
	/// Dispose deletes the file.
	/// </summary>
	public JobTests () => PlayerPrefs.path = Path.GetTempFileName ();

	public void Dispose () => File.Delete (PlayerPrefs.path);

	static string Play (string commands)
	{
		StringWriter output = new StringWriter ();
		// Captures the show lines, usage lines and Debug.Log output, which includes "Advertisement
		// shown".
		Console.SetOut (output);
		Program.Run (new StringReader (commands));
		return output.ToString ();
	}

	[Fact]
	public void HomeShowsTheSavedCoinsAndPlayOpensTheGame ()
	{
		PlayerPrefs.SetInt ("Coins", 70);
		string shown = Play ("show Coins\nclick Play\nshow HUDUI");
		// The Coins text reads the saved 70. After Play, the Game scene is loaded and its HUD is
		// active.
		Assert.Contains ("text 70\nHUDUI: active", shown);
	}

	[Fact]
	public void GarageAndBackSlideThePanels ()
	{
		string shown = Play ("click Garage\nwait 0.3\nshow GarageUI\nshow MenuUI\nclick Back\nwait 0.3\nshow GarageUI\nshow MenuUI");
		// After 0.3 s (18 frames), the garage has slid from 1080 to 0 and the menu to -1080. Back
		// slides them the other way.
		Assert.Contains ("GarageUI: active, position (0, 0, 0), yaw 0\nMenuUI: active, position (-1080, 0, 0), yaw 0\nGarageUI: active, position (1080, 0, 0), yaw 0\nMenuUI: active, position (0,", shown);
	}

	[Fact]
	public void TheGarageLocksEachCarNotOwnedAndCarZeroIsOwnedOnAFirstRun ()
	{
		PlayerPrefs.SetInt ("Car2", 1);
		string shown = Play ("show Lock0\nshow Lock1\nshow Lock2");
		// Car2 is saved as owned with 1. Car0 counts as owned with nothing saved, so only Lock1 is
		// active.
		Assert.Matches ("Lock0: inactive.*\nLock1: active.*\nLock2: inactive", shown);
	}

	[Fact]
	public void ClickingACarBuysItWithEnoughCoinsOrSelectsItWhenOwned ()
	{
		PlayerPrefs.SetInt ("Coins", 150);
		// The asserted values show buying car 1 takes 100 of the 150 coins. Car 2 stays unowned
		// with 50 left. The second click on 1 only selects it.
		string shown = Play ("click 1\nclick 2\nclick 1\nclick Play\nshow Model1");
		Assert.Equal ((50, 0, 1), (PlayerPrefs.GetInt ("Coins"), PlayerPrefs.GetInt ("Car2"), PlayerPrefs.GetInt ("CurrentCar")));
		Assert.Contains ("Model1: active", shown);
	}

	[Fact]
	public void ALevelStartsWithTheHudItsTargetAndAnEmptyBar ()
	{
		PlayerPrefs.SetInt ("LevelNo", 2);
		string shown = Play ("click Play\nshow HUDUI\nshow target\nshow fill");
		// With LevelNo 2 saved, the HUD target reads 150 and the bar starts at 0.
		Assert.Matches ("HUDUI: active.*\n.*text 150\n.*fill 0\n", shown);
	}

	[Fact]
	public void TheCarRidesOnSwingsWithASkidAndATapUnderHalfASecondSnapsBack ()
	{
		string shown = Play ("click Play\nwait 1\nhold 0.45\nshow Player\nshow Skid\nhold 0.55\nwait 0.1\nshow Car");
		// After a hold under half a second the car faces ahead again, with yaw 0, while the skid
		// shows.
		Assert.Contains ("Player: active, position (0, 0, 14.83), yaw 0\nSkid: active", shown);
		Assert.Contains ("Car: active, position (3.15, 0, 20.5)", shown);
	}

	[Fact]
	public void AParkPaysIntoTheHudAndTheSavedCoinsShownAtHomeAndANewCarRidesOn ()
	{
		// One park fills the bar to 0.8 and saves 40 coins. Key A then loses the level, and Home
		// shows the saved 40.
		string shown = Play ("click Play\nwait 1\nhold 0.7\nwait 0.1\nshow fill\nshow Player(Clone)\nkey A\nwait 1.1\nclick Home\nshow Coins");
		Assert.Contains ("fill 0.8\nPlayer(Clone): active, position (0, 0, 18.33)", shown);
		Assert.Equal (40, PlayerPrefs.GetInt ("Coins"));
		Assert.EndsWith ("text 40\n", shown);
	}

	[Fact]
	public void ReachingTheTargetWinsWithAnAdAndNextStartsTheSavedNextLevel ()
	{
		string shown = Play ("click Play\nwait 1\nhold 0.7\nwait 3.8\nhold 0.7\nwait 0.1\nshow LevelCompleteUI\nshow HUDUI\nclick Next\nshow target");
		// Two parks reach the target. The ad is shown first, then the LevelCompleteUI, and the HUD
		// is hidden. Next loads level 1, which shows target 100.
		Assert.Matches ("Advertisement shown\nLevelCompleteUI: active.*\nHUDUI: inactive.*\n.*text 100\n", shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
	}

	[Fact]
	public void KeyABringsThePoliceThenGameOverWhereRestartPlaysAgainAndHomeReturns ()
	{
		string shown = Play ("click Play\nkey A\nwait 0.5\nshow PoliceCar\nshow GameOverUI\nwait 0.6\nshow GameOverUI\nclick Restart\nshow GameOverUI\nkey A\nwait 1.1\nclick Home\nshow MenuUI");
		// GameOverUI is still hidden 0.5 s after key A and shows after 0.6 s more. Restart hides
		// it again.
		Assert.Matches ("PoliceCar: active, position \\(0, 0, 5.65.*\nGameOverUI: inactive.*\nAdvertisement shown\nGameOverUI: active.*\nGameOverUI: inactive.*\nAdvertisement shown\nMenuUI: active", shown);
	}

	[Theory]
	[InlineData ("hold 0.7\nwait 3.9\nshow GameOverUI\nwait 0.2", "GameOverUI: inactive")]
	[InlineData ("wait 2\nhold 1\nwait 1\nshow HitEffect(Clone)", "HitEffect(Clone): active")]
	[InlineData ("wait 7.5\nhold 1\nwait 1", "w\n")]
	public void ACrashBringsThePoliceThenGameOver (string commands, string seen)
	{
		string shown = Play ("click Play\n" + commands + "\nshow GameOverUI");
		Assert.Contains (seen, shown);
		Assert.Contains ("Advertisement shown", shown);
		Assert.EndsWith ("GameOverUI: active, position (0, 0, 0), yaw 0\n", shown);
	}

	[Theory]
	[InlineData ("wait 1\nhold 1.2", "(7.5, 0, 20.5), yaw 200.3", 30)]
	[InlineData ("wait 5.5\nhold 0.7", "(-4.5, 0, 62.33), yaw 195.1", 40)]
	[InlineData ("wait 5.5\nhold 1.2", "(-7.5, 0, 65.5), yaw 159.7", 30)]
	public void ZonesSetTheSideALimitHaltsTheMoverAndAParkPaysBySideAndYaw (string commands, string car, int coins)
	{
		// Each case ends 0.1 s after the release, then checks the car's place and yaw and the
		// saved coins for that side.
		string shown = Play ("click Play\n" + commands + "\nwait 0.1\nshow Car");
		Assert.Contains ("Car: active, position " + car, shown);
		Assert.Equal (coins, PlayerPrefs.GetInt ("Coins"));
	}

	[Fact]
	public void AZoneSetsTheSideOfTheCarThatEntersItWhileAnotherCarRemains ()
	{
		Play ("click Play");
		move drive = UnityEngine.Object.FindObjectOfType<move> ();
		Player first = drive.playerTrans.GetComponent<Player> ();
		drive.spawnNextCar ();
		Player second = drive.playerTrans.GetComponent<Player> ();
		// One second of frames, so both cars reach the Right zone at z 10–35.
		for (int i = 0; i < 60; i++) {
			Engine.Frame ();
		}
		Assert.Equal ((ParkDirection.Right, ParkDirection.Right), (first.parkD, second.parkD));
	}

	[Fact]
	public void TheStreetNeverEnds ()
	{
		// The spawn counter is static and kept across tests, so the expected block names are taken
		// from its value before this session.
		int spawned = Variables.prefabspawnned;
		string shown = Play ("click Play\nwait 14\nshow Street\nshow " + (spawned + 1) + "\nshow " + (spawned + 2) + "\nshow Main Camera\nshow Skyline");
		// After 14 s the first street is gone, and the new blocks, named by the counter, stand 100
		// apart.
		Assert.Contains ("Street: not found\n" + (spawned + 1) + ": active, position (0, 0, 100), yaw 0\n" + (spawned + 2) + ": active, position (0, 0, 200)", shown);
		Assert.Contains ("Main Camera: active, position (0, 0, 130.17)", shown);
		Assert.Contains ("Skyline: active, position (0, 0, 120)", shown);
	}

	[Theory]
	[InlineData ("wait 1\nkey A\nwait 1.5")]
	[InlineData ("wait 1\nhold 0.7\nwait 3.8\nhold 0.7\nwait 0.1")]
	public void NoCarOrBlockSpawnsAfterALossOrAWin (string commands)
	{
		string shown = Play ("click Play\n" + commands + "\nhold 0.7\nwait 0.1\nshow Player(Clone)");
		int spawned = Variables.prefabspawnned;
		// A direct call after a loss or a win must leave the counter unchanged.
		GameManager._gameManager.SpawnCity (GameManager._gameManager.CurrentSpawnPos);
		Assert.Equal (spawned, Variables.prefabspawnned);
		Assert.Contains ("Player(Clone): not found", shown);
	}

	[Fact]
	public void AddOrRemoveCoinsAddsOrSpendsTheSavedCoins ()
	{
		PlayerPrefs.SetInt ("Coins", 30);
		// Works on the saved coins: 30 + 100 - 50 = 80.
		Variables.AddOrRemoveCoins (100);
		Variables.AddOrRemoveCoins (-50);
		Assert.Contains ("text 80", Play ("show Coins"));
	}
}

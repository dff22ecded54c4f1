/*
 * Drives the example program's scene through whole runs and checks what the game's scripts leave
 * behind: shown objects, a frozen car, the fill bar, cash and dialogs. Each test calls
 * Program.Main with a level, a vehicle index and stops, then may keep driving with Program.Drive,
 * which moves the car onto a stop and runs frames of 0.02 s each. The helpers read Program.objects
 * and Program.car, which the last Load rebuilt, so they only make sense after a Run.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The scene, GameController.cash and the detection flags are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of the game's rules, run through the example's scene and frames.</summary>
public class JobTests {
	public JobTests() {
		// xUnit builds a new instance for each test, so every test starts with no saved prefs, and
		// SelectedHorse and Cash read as 0 until set; within one test the file lasts across runs.
		File.Delete("PlayerPrefs.txt");
	}

	static void Run(params string[] args) {
		// Main returns 1 on an unknown stop name, so a misspelt stop fails here rather than in a
		// later assert.
		Assert.Equal(0, Program.Main(args));
	}

	static bool Shown(string name) {
		return Program.objects[name].activeSelf;
	}

	static bool Frozen() {
		return Program.car.GetComponent<Rigidbody>().isKinematic;
	}

	static float Fill() {
		return Program.objects["Foreground"].GetComponent<UnityEngine.UI.Image>().fillAmount;
	}

	[Fact]
	public void PickupFreezesCarShowsDestinationPaysAndSendsPassenger() {
		// 105 frames is 2.1 s of game time; the car's box of 2 lands on the parking box of 4 at
		// the same point, so the trigger enters on the first frame.
		Run("3", "0", "parking:105");
		Assert.False(Shown("Foreground"));
		Assert.True(Frozen());
		Assert.False(Shown("parking"));
		Assert.True(Shown("destination"));
		Assert.True(Program.objects["PikCustomer"].GetComponent<CharterScript>().enabled);
		Assert.True(Program.objects["Hundredpoint"].animation.IsPlaying("popUP"));
		Assert.Equal(100, GameController.cash);
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
		Assert.False(Shown("Controls0"));
	}

	[Fact]
	public void PassengerWalksToCarAndBoardingHandsControlBack() {
		Run("3", "0", "parking:110");
		Assert.True(Program.objects["PikCustomer"].animation.IsPlaying("ManWalk"));
		// The car is already there, so this only runs another 100 frames, 2 s, for the passenger
		// to reach it.
		Program.Drive("parking", 100);
		Assert.False(Shown("PikCustomer"));
		Assert.True(Shown("PikCustomer2"));
		Assert.False(Frozen());
		Assert.True(Shown("Controls0"));
		float fill = Fill();
		// Ten more frames at the stop must leave the bar's fill as it was once control is back.
		Program.Drive("parking", 10);
		Assert.Equal(fill, Fill());
	}

	[Fact]
	public void DropOffPaysSendsPassengerAwayAndEndsInSuccess() {
		Run("3", "0", "parking", "destination");
		Assert.False(Shown("destination"));
		Assert.True(Shown("DestinationCharter"));
		Assert.True(Program.objects["DestinationCharter"].animation.IsPlaying("ManIdle"));
		Assert.False(Shown("DestinationCharter2"));
		Assert.Equal(200, GameController.cash);
		Assert.True(Frozen());
		Assert.False(Program.car.GetComponent<AudioSource>().enabled);
		Assert.True(Shown("SuccessDialog"));
		Assert.False(Shown("FailedDialog"));
	}

	[Theory]
	[InlineData("3", true)]
	[InlineData("4", false)]
	public void SuccessComesFourSecondsAfterDropOffInLevelThreeAndFiveElsewhere(string level, bool shown) {
		Run(level, "0", "parking", "destination:330");
		Assert.False(Shown("Controls0"));
		Assert.Equal(shown, Shown("SuccessDialog"));
	}

	[Fact]
	public void LeavingStopBeforeBarIsFullCancelsIt() {
		// Moving to road at x = -20 separates the car's box from parking's, since 20 * 2 = 40 is
		// not under 2 + 4, so the next step sends OnTriggerExit after 50 frames, 1 s.
		Run("3", "0", "parking:50", "road");
		Assert.False(Shown("Foreground"));
		Assert.Equal(0, Fill());
		Assert.Equal(0, GameController.cash);
		Assert.False(Shown("destination"));
	}

	[Theory]
	[InlineData("4", "SignalCollider", true)]
	[InlineData("7", "trafficLights", true)]
	[InlineData("3", "SignalCollider", false)]
	public void RedSignalFailsLevelWhereItHasOne(string level, string signal, bool failed) {
		Run(level, "0", "parking", signal);
		Assert.Equal(failed, Shown("FailedDialog"));
	}

	[Fact]
	public void FuelStopFillsOnlyWhilePointerIsOnPumpButton() {
		Run("5", "0", "parking", "FuelCollider:5");
		Assert.True(Shown("FuelStatement"));
		Assert.True(Shown("fuelParking"));
		Assert.False(Shown("destination"));
		Assert.False(Program.objects["FuelCollider"].GetComponent<BoxCollider>().enabled);
		Program.Drive("fuelParking", 200);
		Assert.False(Shown("fuelParking"));
		Assert.True(Shown("FuelpuchButton"));
		Assert.True(Shown("destination"));
		Assert.True(Frozen());
		Assert.True(Shown("Foreground"));
		Assert.Equal(0, Fill());
		// The button sits at (40, 50, 0) with a box of 4; the camera at z = -100 casts a ray from
		// (40, 50) along +z, which lies inside y 48..52 and misses every box at y 0, whose halves
		// reach at most 2.
		Program.Drive("FuelpuchButton", 120);
		Assert.False(Frozen());
		Assert.False(Shown("Foreground"));
		Assert.False(Shown("FuelpuchButton"));
		Assert.True(Shown("fuelFull"));
	}

	[Fact]
	public void PoliceCarCatchingTheSelectedCarFailsLevel() {
		// Vehicle 1 is chosen, so PoliceMover's Awake must pick selectedPlayer[1] from the saved
		// SelectedHorse.
		Run("6", "1", "parking", "p1");
		GameObject police = Program.objects["policecar"];
		// The police car starts at (50, 0, 20), 16 from p1 at (50, 0, 4); at speed 10 and 0.02 s a
		// frame it covers 0.2 a frame, so 80 of the 400 default frames close the gap.
		Assert.True(Vector3.Distance(police.transform.position, Program.car.transform.position) < 2);
		Assert.True(Shown("fuelFull"));
		Assert.False(Program.objects["p1"].GetComponent<BoxCollider>().enabled);
		Assert.False(Shown("Controls1"));
		Assert.True(Frozen());
		Assert.False(Program.car.GetComponent<AudioSource>().enabled);
		Assert.False(police.GetComponent<AudioSource>().enabled);
		Assert.False(police.GetComponent<PoliceMover>().enabled);
		Assert.True(Shown("FailedDialog"));
	}

	[Fact]
	public void SafePointEndsChaseAndLevelSucceeds() {
		// Only five frames at p1, too few for the police at 0.2 a frame to cover the 16 to the
		// car.
		Run("6", "0", "parking", "p1:5", "safePoint", "destination");
		Assert.False(Shown("policecar"));
		Assert.True(Shown("FuelStatement"));
		Assert.False(Program.objects["safePoint"].GetComponent<BoxCollider>().enabled);
		Assert.True(Shown("SuccessDialog"));
		Assert.False(Shown("FailedDialog"));
	}

	[Fact]
	public void PoliceDoesNotComeBeforePickup() {
		// No parking stop comes first, so no pickup has happened.
		Run("6", "0", "p1:50");
		Assert.False(Shown("policecar"));
	}

	[Fact]
	public void LevelFiveTakesAndDropsBothCustomersAtOnce() {
		Run("5", "0", "parking", "destination");
		Assert.False(Shown("PikCustomer"));
		Assert.False(Shown("PikCustomer2"));
		Assert.True(Shown("DestinationCharter"));
		Assert.True(Shown("DestinationCharter2"));
	}

	[Fact]
	public void LevelSevenTakesCustomersOneAfterTheOther() {
		Run("7", "0", "parking");
		Assert.True(Shown("parking2"));
		Assert.False(Shown("parking"));
		Assert.False(Shown("destination"));
		Assert.False(Shown("PikCustomer"));
		Assert.True(Shown("PikCustomer2"));
		Program.Drive("parking2", 400);
		Assert.False(Shown("parking2"));
		Assert.True(Shown("destination"));
		Assert.False(Shown("PikCustomer2"));
		Program.Drive("destination", 400);
		Assert.True(Shown("DestinationCharter2"));
		Assert.True(Shown("SuccessDialog"));
		Assert.Equal(200, GameController.cash);
	}

	[Fact]
	public void SavedVehicleChoicePicksTheCarThatPassengersHandBack() {
		Run("3", "1", "parking:105");
		Assert.False(Shown("Vehicle0"));
		Assert.True(Frozen());
		Assert.False(Shown("Controls1"));
		Program.Drive("parking", 100);
		Assert.False(Frozen());
		Assert.True(Shown("Controls1"));
	}

	[Fact]
	public void SavedCashGrowsFromRunToRunWhileRunCashStartsAtZero() {
		// Each run rebuilds the scene, but only the constructor deletes PlayerPrefs.txt, so saved
		// Cash adds up to 400 while the run's cash reports 200.
		Run("3", "0", "parking", "destination");
		Run("3", "0", "parking", "destination");
		Assert.Equal(200, GameController.cash);
		Assert.Equal(400, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void LevelOutsideThreeToSevenRunsNoRules() {
		Run("2", "0", "parking");
		Assert.False(Shown("Foreground"));
		Assert.True(Shown("parking"));
		Assert.Equal(0, GameController.cash);
	}
}

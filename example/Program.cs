// Plays the engine's part for the scripts in src/: builds the loaded level's objects in code, as
// the scene and the inspector would, then moves the selected car from stop to stop, running frames.
// Usage: dotnet run --project example -- LEVEL VEHICLE STOP[:FRAMES]...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>The level's objects by name, shown or hidden.</summary>
	public static Dictionary<string, GameObject> objects;
	public static GameObject car;

	public static int Main(string[] args) {
		Load(int.Parse(args[0]), int.Parse(args[1]));
		foreach (string stop in args.Skip(2)) {
			string[] parts = stop.Split(':');
			if (!Drive(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 400)) {
				Console.Error.WriteLine("unknown stop: " + parts[0]);
				return 1;
			}
		}
		Console.WriteLine("cash: " + GameController.cash);
		Console.WriteLine("saved Cash: " + PlayerPrefs.GetInt("Cash"));
		Console.WriteLine("car frozen: " + car.GetComponent<Rigidbody>().isKinematic);
		Console.WriteLine("active: " + string.Join(", ", objects.Values.Where(o => o.activeSelf).Select(o => o.name)));
		return 0;
	}

	/// <summary>Saves the vehicle choice, loads the level and builds its objects; stops lie 10 apart along x.</summary>
	public static void Load(int level, int vehicle) {
		PlayerPrefs.SetInt("SelectedHorse", vehicle);
		Application.LoadLevel(level);
		objects = new Dictionary<string, GameObject>();
		Make("road", -20, 0, 0, true);
		Make("parking", 0, 0, 4, true);
		Make("parking2", 10, 0, 4, false);
		Make("SignalCollider", 20, 0, 4, true);
		Make("FuelCollider", 30, 0, 4, true);
		Make("fuelParking", 40, 0, 4, false);
		Make("p1", 50, 0, 4, true).tag = "p1";
		objects["p1"].GetComponent<BoxCollider>().enabled = false;
		Make("safePoint", 60, 0, 4, true).tag = "safePoint";
		Make("trafficLights", 70, 0, 4, true).tag = "trafficLights";
		Make("destination", 80, 0, 4, false);
		Make("house", 80, 16, 0, true);
		Make("FuelStatement", 30, 10, 0, false);
		// Up out of the road, so that only the pointer reaches it.
		Make("FuelpuchButton", 40, 0, 4, false).transform.position = new Vector3(40, 50, 0);
		Make("fuelFull", 40, 10, 0, false);
		Make("Foreground", 0, 0, 0, false).AddComponent<UnityEngine.UI.Image>();
		Make("background", 0, 0, 0, false);
		Make("Hundredpoint", 0, 0, 0, true).AddComponent<Animation>();
		GameObject camera = Make("Main Camera", 0, -100, 0, true);
		camera.AddComponent<Camera>();
		GameDialogs dialogs = camera.AddComponent<GameDialogs>();
		dialogs.SuccessDialog = Make("SuccessDialog", 0, 0, 0, false);
		dialogs.FailedDialog = Make("FailedDialog", 0, 0, 0, false);

		// Only the saved choice is active, with its controls.
		GameObject[] vehicles = new GameObject[2], controls = new GameObject[2];
		for (int i = 0; i < vehicles.Length; i++) {
			vehicles[i] = Make("Vehicle" + i, -20, 0, 2, i == vehicle);
			vehicles[i].tag = "car";
			vehicles[i].GetComponent<BoxCollider>().isTrigger = false;
			vehicles[i].AddComponent<Rigidbody>();
			vehicles[i].AddComponent<AudioSource>();
			controls[i] = Make("Controls" + i, 0, 0, 0, i == vehicle);
		}
		car = vehicles[vehicle];

		// The pickup passengers end where the car parks; the drop-off ones walk away from it.
		GameObject parking = objects["parking"], house = objects["house"];
		Passenger("PikCustomer", 0, 6, true, vehicles, controls, parking);
		Passenger("PikCustomer2", 0, -6, true, vehicles, controls, parking, objects["parking2"]);
		Passenger("DestinationCharter", 78, 6, false, vehicles, controls, house);
		Passenger("DestinationCharter2", 82, 6, false, vehicles, controls, house);

		GameObject police = Make("policecar", 50, 20, 2, false);
		police.GetComponent<BoxCollider>().isTrigger = false;
		police.AddComponent<Rigidbody>();
		police.AddComponent<AudioSource>();
		PoliceMover mover = police.AddComponent<PoliceMover>();
		mover.selectedPlayer = vehicles;
		mover.speed = 10;

		foreach (GameObject v in vehicles) {
			GameController g = v.AddComponent<GameController>();
			g.Foreground = objects["Foreground"];
			g.background = objects["background"];
			g.Player = objects["PikCustomer"];
			g.Player2 = objects["PikCustomer2"];
			g.Hundredpoint = objects["Hundredpoint"];
			g.DestinationCharter = objects["DestinationCharter"];
			g.DestinationCharter2 = objects["DestinationCharter2"];
			g.policecar = police;
			g.parking = parking;
			g.parking2 = objects["parking2"];
			g.destination = objects["destination"];
			g.SignalCollider = objects["SignalCollider"];
			g.FuelCollider = objects["FuelCollider"];
			g.FuelStatement = objects["FuelStatement"];
			g.fuelParking = objects["fuelParking"];
			g.FuelpuchButton = objects["FuelpuchButton"];
			g.fuelFull = objects["fuelFull"];
			g.selectedPlayer = vehicles;
			g.ControlSelector = controls;
			g.cam = camera.GetComponent<Camera>();
		}
	}

	/// <summary>
	/// Moves the car onto the named object and runs the frames; for the pump button the pointer is
	/// held on it instead. False when the level has no object of that name.
	/// </summary>
	public static bool Drive(string stop, int frames) {
		if (!objects.TryGetValue(stop, out GameObject target)) return false;
		if (target == objects["FuelpuchButton"]) {
			Input.mousePosition = target.transform.position;
		} else {
			Input.mousePosition = new Vector3(0, 0, 0);
			car.transform.position = target.transform.position;
		}
		for (int i = 0; i < frames; i++) Application.RunFrame();
		return true;
	}

	// An object at (x, 0, z), with a trigger box of that size when size isn't 0.
	static GameObject Make(string name, float x, float z, float size, bool shown) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		if (size > 0) {
			BoxCollider box = o.AddComponent<BoxCollider>();
			box.size = new Vector3(size, size, size);
			box.isTrigger = true;
		}
		o.SetActive(shown);
		objects[name] = o;
		return o;
	}

	// A passenger, walking to its targets once GameController switches its CharterScript on.
	static void Passenger(string name, float x, float z, bool shown, GameObject[] vehicles, GameObject[] controls, params GameObject[] targets) {
		CharterScript walk = Make(name, x, z, 1, shown).AddComponent<CharterScript>();
		walk.gameObject.AddComponent<Animation>();
		walk.enabled = false;
		walk.selectedPlayer = vehicles;
		walk.ControlSelector = controls;
		walk.Targets = targets;
		walk.speed = 5;
	}
}

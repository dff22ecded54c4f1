/*
 * Drives the per-level pickup and drop-off flow for the player's car, picking a handler each frame
 * from Application.loadedLevel (3 to 7). Entering the parking or destination trigger clears
 * startDetection or startDetection2 and shows a fill bar; while a flag stays false, the level
 * handler adds 0.01 to the bar every frame. When the bar is full, the car is frozen, the
 * CharterScript walkers are enabled, and 100 cash is added. Leaving any trigger sets both flags
 * back to true and hides the bar, cancelling the fill. After the destination stage, the Suc
 * coroutine waits and then shows the success dialog through the GameDialogs component on "Main
 * Camera".
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	public static bool startDetection1 = false;
	public static bool startDetection2;
	public GameObject Foreground;
	public GameObject background;
	public GameObject Player;
	public GameObject Player2;
	public GameObject Hundredpoint;
	public GameObject DestinationCharter;
	public GameObject DestinationCharter2;
	public GameObject policecar;
	public GameObject parking;
	public GameObject parking2;
	public GameObject destination;
	public GameObject SignalCollider;
	public GameObject FuelCollider;
	public GameObject FuelStatement;
	public GameObject fuelParking;
	public GameObject FuelpuchButton;
	public GameObject fuelFull;
	public  GameObject[] selectedPlayer;
	public GameObject[] ControlSelector;
	/// <summary>
	/// Gates each 100-cash payout so it is paid once per stage, not on every frame after the bar
	/// fills.
	/// </summary>
	private bool onetimeMoney;
	/// <summary>
	/// In level 7, true until the first pickup finishes; it decides which of the two pickups the
	/// next full bar completes.
	/// </summary>
	private bool CustumerSelection;
	/// <summary>
	/// In level 7, set when parking2 is entered, so the next full bar enables the second passenger.
	/// </summary>
	private bool once;
	private GameObject Controls;
	/// <summary>
	/// Session cash for the current scene; Start resets it to 0, while the "Cash" PlayerPrefs value
	/// keeps the total between runs.
	/// </summary>
	public static int cash;
	Transform target;
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// False while the car sits in the parking trigger and the bar is filling; CharterScript also
	/// sets it back to true when a character touches the car.
	/// </summary>
	public static bool startDetection = false;

	/// <summary>
	/// Uses the same "SelectedHorse" index as CharterScript, so Controls belongs to the car the
	/// player chose.
	/// </summary>
	void Awake(){
		once = false;
		for(int i=0;i<selectedPlayer.Length;i++){
			if(i == PlayerPrefs.GetInt("SelectedHorse")){
				target=selectedPlayer[i].transform;
				Controls = ControlSelector[i];
			}
		}
		// Both bar images stay hidden until a trigger shows them.
		Foreground.SetActive(false);
		background.SetActive(false);
	}

	/// <summary>
	/// The detection flags are static, so Start resets them for each scene load; true means no fill
	/// is running.
	/// </summary>
	void Start () {
		cash = 0;
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		GameController.startDetection=true;
		startDetection2=true;
		onetimeMoney=true;
		CustumerSelection=true;
	}

	void Update () {
		// In levels 5 and 7, on every frame that the ray from the pointer position hits the pump
		// button, the shared bar grows by 0.01. Starting from 0, it reaches 1 after about 100 such
		// frames, and then the car is freed and fuelFull is shown.
		if(Application.loadedLevel==5 || Application.loadedLevel==7){
				ray=cam.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject == FuelpuchButton) {
						Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
						// The bar is not reset to 0 here; the fuelParking trigger sets it to 0
						// before the button is shown.
						if (Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1) {
								GetComponent<Rigidbody>().isKinematic=false;
								Foreground.SetActive(false);
								background.SetActive(false);
								FuelpuchButton.SetActive(false);
								fuelFull.SetActive(true);
						}
				}
			}
		}

		// Levels outside 3 to 7 run no handler.
		if(Application.loadedLevel==3){
			LevelOneController();
		}else if(Application.loadedLevel==4){
			LevelTwoController();
		}else if(Application.loadedLevel==5){
			LevelThreeController();
		}else if(Application.loadedLevel==6){
			LevelFourController();
		}else if(Application.loadedLevel==7){
			LevelFiveController();
		}
	}


//functional part
	public void LevelOneController(){
		// Pickup stage: it runs while the car is inside the parking trigger. Because the step is
		// per frame, the fill time depends on frame rate, about 100 frames from 0 to 1.
		if(!startDetection){	
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){		
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				parking.SetActive(false);
				destination.SetActive(true);
				Player.GetComponent<CharterScript> ().enabled = true;
				// The stored total is read and rewritten, so a payout adds 100 to whatever "Cash"
				// already holds.
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
					onetimeMoney=false;
				}
			}
		}

		// Drop-off stage: it hides the destination and enables the DestinationCharter walker.
		if(!startDetection2){	Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){
				// Set to true just before the check, so the drop-off always pays, even when the
				// pickup payout already cleared the flag.
				onetimeMoney=true;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				destination.SetActive(false);
				DestinationCharter.SetActive(true);
				DestinationCharter.GetComponent<CharterScript> ().enabled=true;
				
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					onetimeMoney=false;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
				}
				// Suc is started by name with a 4-second delay in this level, 5 seconds in the
				// others. Setting startDetection2 to true right after keeps the drop-off from
				// running again on the next frame.
				StartCoroutine("Suc",4.0f);
				startDetection2=true;
			
			}			
		}
		Debug.Log(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}

	/// <summary>
	/// Same pickup and drop-off flow as LevelOneController, with a 5-second delay before success.
	/// </summary>
	public void LevelTwoController(){
		
		if(!startDetection){	
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){		
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				parking.SetActive(false);
				destination.SetActive(true);
				Player.GetComponent<CharterScript> ().enabled = true;
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
					onetimeMoney=false;
				}
			}
		}
		
		if(!startDetection2){	Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){
				onetimeMoney=true;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				destination.SetActive(false);
				DestinationCharter.SetActive(true);
				DestinationCharter.GetComponent<CharterScript> ().enabled=true;
				
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					onetimeMoney=false;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
				}
				StartCoroutine("Suc",5.0f);
				startDetection2=true;
				
			}			
		}
		Debug.Log(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}

	/// <summary>
	/// Same flow, but both pickup walkers and both destination walkers are enabled.
	/// </summary>
	public void LevelThreeController(){
		if(!startDetection){	
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){		
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				parking.SetActive(false);
				destination.SetActive(true);
				Player.GetComponent<CharterScript> ().enabled = true;
				// Player2 gets its walker enabled along with Player; both pickups finish on one
				// full bar.
				Player2.GetComponent<CharterScript> ().enabled = true;
				
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
					onetimeMoney=false;
				}
			}
		}
		
		if(!startDetection2){	Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){
				onetimeMoney=true;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				destination.SetActive(false);
				DestinationCharter.SetActive(true);
				DestinationCharter2.SetActive (true);
				DestinationCharter.GetComponent<CharterScript> ().enabled=true;
				DestinationCharter2.GetComponent<CharterScript> ().enabled=true;
				
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					onetimeMoney=false;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
				}
				StartCoroutine("Suc",5.0f);
				startDetection2=true;
				
			}			
		}
		Debug.Log(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}

	/// <summary>
	/// Same flow, and the pickup also turns on the box colliders of every object tagged "p1", which
	/// OnTriggerEnter watches in level 6.
	/// </summary>
	public void LevelFourController(){
		if(!startDetection){	
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){		
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				parking.SetActive(false);
				destination.SetActive(true);
				Player.GetComponent<CharterScript> ().enabled = true;
				// FindGameObjectsWithTag only returns active objects, so inactive "p1" objects
				// keep their colliders as they were.
				foreach (GameObject t in GameObject.FindGameObjectsWithTag("p1")) {
					t.GetComponent<BoxCollider>().enabled=true;
				}
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
					onetimeMoney=false;
				}
			}
		}
		
		if(!startDetection2){	Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){
				onetimeMoney=true;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				destination.SetActive(false);
				DestinationCharter.SetActive(true);
				DestinationCharter.GetComponent<CharterScript> ().enabled=true;
				
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					onetimeMoney=false;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
				}
				StartCoroutine("Suc",5.0f);
				startDetection2=true;
				
			}			
		}
		Debug.Log(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount);
}

	/// <summary>
	/// Two separate pickups: the first full bar enables Player and moves the parking point to
	/// parking2; the second, after parking2 is entered, enables Player2 and shows the destination.
	/// </summary>
	public void LevelFiveController(){
		if(!startDetection){	
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){		
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				// If the bar fills while CustumerSelection is false and once is false, the car is
				// still frozen, but no walker is enabled.
				if(CustumerSelection){
					Player.GetComponent<CharterScript> ().enabled = true;
					parking2.SetActive(true);
					Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
					parking.SetActive(false);
					CustumerSelection=false;
					destination.SetActive(false);
				}else if(once){
					Debug.Log("SecondWala");
					Player2.GetComponent<CharterScript> ().enabled = true;
					parking2.SetActive(false);
					destination.SetActive(true);
					once=false;
				}
				// The payout is read after either branch, so the first pickup in a scene pays 100
				// and later pickups pay nothing until the drop-off.
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
					onetimeMoney=false;
				}
			}
		}
		
		if(!startDetection2){	Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount =Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount+0.01f;
			if(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount >=1){
				onetimeMoney=true;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				Foreground.SetActive(false);
				background.SetActive(false);
				transform.rigidbody.isKinematic = true;
				destination.SetActive(false);
				DestinationCharter.SetActive(true);
				DestinationCharter2.SetActive(true);
				DestinationCharter.GetComponent<CharterScript> ().enabled=true;
				DestinationCharter2.GetComponent<CharterScript>().enabled=true;
				if(onetimeMoney){
					Hundredpoint.animation.Play("popUP");
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt ("Cash") + 100);
					cash +=100;
					onetimeMoney=false;
					Debug.Log (PlayerPrefs.GetInt ("Cash"));
					Controls.SetActive (false);
				}
				StartCoroutine("Suc",5.0f);
				startDetection2=true;
				
			}			
		}
		Debug.Log(Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}
//trigger

	void OnTriggerEnter(Collider colInfo){
		// Triggers are matched by the other object's name, so any collider whose object shares the
		// name of parking, destination and so on counts as that trigger.
		if(Application.loadedLevel==3){
			// Resets the bar to 0 each time the trigger is entered, so a fill always restarts from
			// empty.
			if(colInfo.gameObject.name == parking.name){
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == destination.name){			
				Foreground.SetActive(true); 	
				background.SetActive(true);
				Debug.Log("Destination");
				startDetection2=false;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;			
			}
		}else if(Application.loadedLevel==4){
			if(colInfo.gameObject.name == parking.name){
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == destination.name){			
				Foreground.SetActive(true); 		
				background.SetActive(true);
				Debug.Log("Destination");
				startDetection2=false;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;			
			}
			// Entering SignalCollider fails the level at once through GameDialogs.Dia_Failed.
			if(colInfo.gameObject.name == SignalCollider.name){
				GameObject.Find ("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
			}
		}else if(Application.loadedLevel==5){
			if(colInfo.gameObject.name == parking.name){
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == destination.name){			
				Foreground.SetActive(true); 	
				background.SetActive(true);
				Debug.Log("Destination");
				startDetection2=false;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == SignalCollider.name){
				GameObject.Find ("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
			}
			// The fuel stop: it shows the fuel message and fuelParking, hides the destination, and
			// disables this collider so the step fires only once.
			if(colInfo.gameObject.name == FuelCollider.name){
				FuelStatement.SetActive(true);
				fuelParking.SetActive(true);
				destination.SetActive(false);
				colInfo.gameObject.GetComponent<BoxCollider>().enabled=false;
			}
			// Freezes the car and shows the pump button with an empty bar; Update fills it while
			// the pointer ray hits the button.
			if(colInfo.gameObject.name == fuelParking.name){
				fuelParking.SetActive(false);
				FuelpuchButton.SetActive(true);
				destination.SetActive(true);
				GetComponent<Rigidbody>().isKinematic=true;
				Foreground.SetActive(true);
				background.SetActive(true);
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;


			}
			
		}else if(Application.loadedLevel==6){
			if(colInfo.gameObject.name == parking.name){
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == destination.name){			
				Foreground.SetActive(true); 	
				background.SetActive(true);
				Debug.Log("Destination");
				startDetection2=false;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}if(colInfo.gameObject.tag=="p1"){
				// The first "p1" contact brings in the police car and turns off every "p1"
				// collider, so this fires once.
				policecar.SetActive(true);
				fuelFull.SetActive(true);
				foreach (GameObject t in GameObject.FindGameObjectsWithTag("p1")) {
					t.GetComponent<BoxCollider>().enabled=false;
				}
			}
			// Reaching a safePoint removes the police car and turns off every safePoint collider.
			if(colInfo.gameObject.tag=="safePoint"){
				policecar.SetActive(false);
				FuelStatement.SetActive(true);
				foreach (GameObject t in GameObject.FindGameObjectsWithTag("safePoint")) {
					t.GetComponent<BoxCollider>().enabled=false;
				}
			}
		}else if(Application.loadedLevel==7){
			if(colInfo.gameObject.name == parking.name){
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}if(colInfo.gameObject.name == parking2.name){
				// Marks that the second pickup point was reached; LevelFiveController reads it on
				// the next full bar.
				once=true;
				Foreground.SetActive(true);
				background.SetActive(true);
				Debug.Log("Parking2");
				GameController.startDetection=false;
				
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			if(colInfo.gameObject.name == destination.name){			
				Foreground.SetActive(true); 	
				background.SetActive(true);
				Debug.Log("Destination");
				startDetection2=false;
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				
			}
			// In level 7, traffic lights are matched by tag instead of by SignalCollider's name.
			if(colInfo.gameObject.tag=="trafficLights"){
				GameObject.Find ("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
			}
			// Checks FuelCollider for null first, so the fuel step is skipped in a scene where
			// none is assigned.
			if(colInfo.gameObject!= null && FuelCollider!=null && colInfo.gameObject.name == FuelCollider.name){
				FuelStatement.SetActive(true);
				fuelParking.SetActive(true);
				colInfo.gameObject.GetComponent<BoxCollider>().enabled=false;
				destination.SetActive(false);
			}
			if(colInfo.gameObject.name == fuelParking.name){
				fuelParking.SetActive(false);
				FuelpuchButton.SetActive(true);
				destination.SetActive(true);
				GetComponent<Rigidbody>().isKinematic=true;
				Foreground.SetActive(true);
				background.SetActive(true);
				Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
				

			}
	}
	}
	
	/// <summary>
	/// In level 6, hitting the police car body ends the run. It stops input, freezes the car, turns
	/// off both audio sources and the police PoliceMover, then shows the failed dialog.
	/// </summary>
	public void OnCollisionEnter(Collision col){
		if(Application.loadedLevel ==6){
			if(col.gameObject ==policecar){
				Debug.Log("Police");
				Controls.SetActive(false);
				GetComponent<Rigidbody>().isKinematic=true;
				GetComponent<AudioSource>().enabled=false;
				policecar.GetComponent<AudioSource> ().enabled=false;
				policecar.GetComponent<PoliceMover> ().enabled=false;
				GameObject.Find ("Main Camera").GetComponent<GameDialogs>().Dia_Failed();
			}
		}
	}
	
	/// <summary>
	/// Exiting any trigger in levels 3 to 7, not only parking or destination, sets both flags to
	/// true and empties the bar, so a fill that has not finished is lost.
	/// </summary>
	void OnTriggerExit(Collider colInfo){
		if(Application.loadedLevel==3){
			Debug.Log("etrigger");
			startDetection = true;
			startDetection2 = true;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}else if(Application.loadedLevel==4){
			Debug.Log("etrigger");
			startDetection = true;
			startDetection2 = true;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}else if(Application.loadedLevel==5){
			Debug.Log("etrigger");
			startDetection = true;
			startDetection2 = true;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}else if(Application.loadedLevel==6){
			Debug.Log("etrigger");
			startDetection = true;
			startDetection2 = true;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}else if(Application.loadedLevel==7){
			Debug.Log("etrigger");
			startDetection = true;
			startDetection2 = true;
			Foreground.SetActive(false);
			background.SetActive(false);
			Foreground.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}
	}

	/// <summary>
	/// Started by name from the level handlers, with the delay in seconds as its argument. Once the
	/// delay has passed, it freezes the car, silences its audio and shows the success dialog.
	/// </summary>
	IEnumerator Suc(float t){
		yield return new WaitForSeconds (t);
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<AudioSource>().enabled=false;
		GameObject.Find ("Main Camera").GetComponent<GameDialogs>().Dia_Success();
	}

}

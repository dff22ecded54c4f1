using UnityEngine;

/// <summary>
/// Drives the police car at the selected vehicle while enabled; GameController switches it off
/// when the police car catches the vehicle.
/// </summary>
public class PoliceMover : MonoBehaviour {
	Transform car;

	public GameObject [] selectedPlayer;
	public float speed;

	void Awake(){
		for(int i=0;i<selectedPlayer.Length;i++){
			if(i == PlayerPrefs.GetInt("SelectedHorse")){
				car=selectedPlayer[i].transform;
			}
		}
	}

	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,car.position,speed*Time.deltaTime);
		// Turns only horizontally, at the police car's own height.
		Vector3 target = new Vector3(car.position.x,transform.position.y,car.position.z);
		transform.LookAt(target);
	}
}

/*
 * Walks this character along the Targets waypoints in order, playing a walking animation until it
 * reaches the last one and an idle animation after that. Touching an object tagged "car" hands
 * control back to the selected car and may hide the character.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
	Transform car;
	
	public GameObject [] selectedPlayer;
	public GameObject[] ControlSelector;
	public float speed;
	public GameObject[] Targets;
	public GameObject pathsGiven;
	public GameObject destination;
	bool isComplete;
	int counter;
	public bool isCollideWithPoliceCar;
	public GameObject temp;
	public GameObject control;
	
	void Start(){
		// Start runs after Awake, so car and control are already chosen; Targets needs at least
		// one slot here.
		if(Targets[0] == null){
			Targets[0] = GameObject.Find("2");
		}
		counter = 0;
	}

	void Awake(){
		
		// Takes the car and control set at the index stored under "SelectedHorse"; if no index
		// matches, car and control stay unassigned.
		for(int i=0;i<selectedPlayer.Length;i++){
			if(i == PlayerPrefs.GetInt("SelectedHorse")){
				car=selectedPlayer[i].transform;
				Debug.Log(car.name);
				control=ControlSelector[i];
				Debug.Log(control.name);
			}
		}
	}

	void Update () {
		Move();
	}
	
	public void Move(){
		
		
		if(!isCollideWithPoliceCar){	
			if(!isComplete){
				animation.Play("ManWalk");
			}else{
				animation.Play("ManIdle");
			}
			transform.position=Vector3.MoveTowards(transform.position,Targets[counter].transform.position,speed*Time.deltaTime);
			// The target's height is replaced with this object's own, so LookAt only turns it
			// about the vertical axis.
			Vector3 target = new Vector3(Targets[counter].transform.position.x,transform.position.y,Targets[counter].transform.position.z);
			transform.LookAt(target);
			// Within 0.1 units the next waypoint is taken; at the last index counter stops and
			// isComplete is set instead.
			if(Vector3.Distance(Targets[counter].transform.position,transform.position) < 0.1f && !isComplete ){
				if(counter == Targets.Length-1){
					isComplete=true;
				}else{
					counter ++;
				}		
			
		
			}else if(isComplete && Vector3.Distance(Targets[counter].transform.position,transform.position) < 0.1f){
					
								
			}
		}else{
	
		}
	}

	void OnTriggerEnter(Collider col){
		Debug.Log(col.name);
		// Setting startDetection back to true stops the parking fill in GameController.
		if(col.tag=="car"){
			GameController.startDetection=true;
			car.rigidbody.isKinematic=false;
			control.SetActive(true);
			if(gameObject.name=="PikCustomer" || gameObject.name=="PikCustomer2" ){
				gameObject.SetActive(false);
			}
				
		}
	}
}

using UnityEngine;

public class bicycle_p_control : MonoBehaviour {

	public GameObject pedal;
	private float thisSpeed;
	private int counter = 1000;
	// Use this for initialization
	void Start () {
		// Requires pedal to be assigned before Start.
		pedal.AddComponent <LoopRotate_X>();
	}
	
	// Update is called once per frame
	void Update () {
		counter++;
		// Without BikeControl, the pedal keeps its last spin speed.
		if (GetComponent<BikeControl>()) {
			pedal.GetComponent<LoopRotate_X>().speed = GetComponent<BikeControl>().speed; 
		}
	}
}

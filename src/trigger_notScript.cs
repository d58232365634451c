using UnityEngine;

public class trigger_notScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {


	}
	private void OnTriggerEnter(Collider other) {
	}



}

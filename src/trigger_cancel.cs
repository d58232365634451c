using UnityEngine;

public class trigger_cancel : MonoBehaviour {

	public GameObject Fingerss;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void OnTriggerStay(Collider col){
		// Matches by name, so any object sharing Fingerss's name also counts.
		if(col.gameObject.name == Fingerss.name){
			print("In is trigger");
			Fingerss.GetComponent<BoxCollider>().isTrigger = false;
		}
	}
}

using UnityEngine;

public class texture_move : MonoBehaviour {
	public float scrollSpeed;
	public float offset;
	public Renderer rend;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

		// Derived from Time.time, not accumulated, so changing scrollSpeed mid-play makes the
		// texture jump.
		offset = Time.time * scrollSpeed;
		if (rend.enabled == true) {
				rend.material.SetTextureOffset ("_MainTex", new Vector2 (-offset, 0));
		}


	}
}

using UnityEngine;

/// <summary>
/// Drifts right while staying aimed at the cycle.
/// </summary>
public class CameraMove : MonoBehaviour 
{
    public GameObject Cycle;

	// Use this for initialization
	void Start () 
    {

	}

	// Update is called once per frame
	void Update () 
    {
        transform.Translate(Vector3.right * Time.deltaTime * 3);
        transform.LookAt(Cycle.transform);
	}
}

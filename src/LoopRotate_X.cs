using UnityEngine;

/// <summary>
/// Turns its object about X by speed degrees a second.
/// </summary>
public class LoopRotate_X : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime, 0, 0);
    }
}

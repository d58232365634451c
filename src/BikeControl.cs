using UnityEngine;

/// <summary>
/// The bike's controller; its speed drives the pedal's spin.
/// </summary>
public class BikeControl : MonoBehaviour
{
    public float speed;
}

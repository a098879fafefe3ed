using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField] private float rotationSpeed;
    // Update is called once per frame
    void Update()
    {
        // Turns by rotationSpeed degrees about local z every frame, clockwise for positive speeds.
        transform.Rotate(new Vector3(0, 0, -rotationSpeed));
    }
}

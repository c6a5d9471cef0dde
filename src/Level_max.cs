using UnityEngine;

public class Level_max : MonoBehaviour
{
    public float sudu;
    // Update is called once per frame
    void Update()
    {
        // Spins about the local Z axis at sudu degrees per second, independent of frame rate.
        transform.Rotate(Vector3.forward * Time.deltaTime * sudu);
    }
}

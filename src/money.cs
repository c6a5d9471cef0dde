/*
 * Spins the object around Z at up_speed × 150 degrees/second.
 */
using UnityEngine;

//金币
public class money : MonoBehaviour
{
    //速度
    public int up_speed;

    void Awake() {
        
    }

 
    void Update()
    {
        transform.Rotate(0, 0, Time.deltaTime * up_speed * 150);
    }
}

/*
 * Pulses the object's scale. It grows by sudu per second until the x scale passes 1 + dx, then
 * shrinks until it drops below 1 - dx, and repeats.
 */
using UnityEngine;

public class youbian_logo :MonoBehaviour{

    [SerializeField]
    private float dx;
    [SerializeField]
    private Vector3 sudu;//缩放速度
    private bool IS_zy;//true大

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // The direction changes only past a bound, so between the bounds the last direction
        // continues.
        if (transform.localScale.x > 1 + dx)
        {
            IS_zy = false;
        }
        else if (transform.localScale.x < 1 - dx)
        {
            IS_zy = true;
        }

        if (IS_zy)
        {
            transform.localScale += sudu * Time.deltaTime;
        }
        else
        {
            transform.localScale -= sudu * Time.deltaTime;
        }
	}
}

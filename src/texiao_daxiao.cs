/*
 * Sets the local scale of tx from x and y; the two-argument Vector3 makes z zero.
 */
using UnityEngine;

public class texiao_daxiao : MonoBehaviour {

    [SerializeField]
    Transform tx;
	public void tx_new(float x,float y)
	{
	        tx.localScale = new Vector3(x,y);
	}
}

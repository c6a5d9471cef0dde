/*
 * A serializable holder for a list of grid coordinates, created empty.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Zfb_yushe
	{	
		public List<Vector2Int>zfb_ys=new List<Vector2Int>();
	}

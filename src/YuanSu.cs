using UnityEngine;

/// <summary>
/// Holds base attack, attack speed and range values only; Start and Update do nothing.
/// </summary>
public class YuanSu : MonoBehaviour
{
    public int jichu_gongji;//基础攻击
    public int jichu_gongsu;//基础攻速

    public int jichu_fanwei;//基础范围



	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}

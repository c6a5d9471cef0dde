/*
 * When sound is enabled in GameData, creates a sound object by index from the shengyin prefab
 * through CHI and passes it the two float arguments.
 */
using UnityEngine;

public class GameSource : MonoBehaviour
{

    public GameObject shengyin;
    public AudioClip[] audioclip;
    public void playsource(int yin, float yinliang = 1, float deltime = 1)
    {
        if (GameData.gamedata.IS_ShengYin)
        {
            CHI.Get_CHI.Instantiate_ShengYin(yin, shengyin).NEW(yin, yinliang, deltime);
        }
    }
}

using UnityEngine;

public class GameSource : MonoBehaviour
{

    public GameObject shengyin;
    public AudioClip[] audioclip;
    public void playsource(int yin, float yinliang, float deltime)
    {
        if (GameData.gamedata.IS_ShengYin)
        {
            CHI.Get_CHI.Instantiate_ShengYin(yin, shengyin).NEW(yin, yinliang, deltime);
        }
    }
}

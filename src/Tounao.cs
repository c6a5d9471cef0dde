/*
 * Timed buff attached beside TaData. At TD_static.tounao 4, Start sets jiacheng to 1.2 and dle to
 * 42 seconds, registers the component on tadata, attaches an effect above paotai and plays a
 * sound.
 */
using UnityEngine;

public class Tounao : MonoBehaviour {
    public float dle;
    public float jiacheng;
    TaData tadata;
    GameObject texiao;
    // Use this for initialization
    void Start () {
        tadata = GetComponent<TaData>();
        jiacheng = 1+TD_static.tounao * 0.05f;
        dle = 30 + TD_static.tounao * 3;
        tadata.tounao = this;
        Vector3 pos = tadata.paotai.position;
        pos.y += 9;
        texiao = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[18], pos, tadata.paotai.rotation);
        texiao.transform.parent = tadata.paotai;
        texiao.GetComponent<texiao>().NEW(gameObject,true);
        GameData.gamedata.gamesource.playsource(12, 1f, 3f);
    }

    // Update is called once per frame
    void Update () {
        // The countdown pauses while Game_stop is set and otherwise runs at the UI_BIANSU.SU rate.
        if (!GameData.gamedata.Game_stop)
        {
            dle -= Time.deltaTime * UI_BIANSU.SU;
        }
        if(0>dle)
        {
            texiao.GetComponent<texiao>().Del();
            // Destroys only this component, leaving the object and its TaData in place.
            Destroy(this);
        }
    }
}

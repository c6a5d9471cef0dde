using UnityEngine;

//金额飘字脚本
public class money_text : MonoBehaviour
{
    private Camera zhu_camera;
    //速度
    public int up_sdeep;
    // Start is called before the first frame update
    void Start()
    {
        // GameData.gamedata.camera_1 must already be assigned when this object starts.
        zhu_camera = GameData.gamedata.camera_1;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the camera rotation so the text faces the view. The move that follows is along
        // local Y, which is then screen-up.
        transform.rotation = zhu_camera.transform.rotation;
        transform.Translate(0, Time.deltaTime * up_sdeep, 0);
    }
}

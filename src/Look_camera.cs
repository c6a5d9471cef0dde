using UnityEngine;

public class Look_camera : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Turns this object toward camera_1 every frame.
        this.transform.LookAt(GameData.gamedata.camera_1.transform);
    }
}

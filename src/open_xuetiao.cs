/*
 * Sets GameData.gamedata.IS_Xuetiao true while the pointer is pressed on this object and false on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class open_xuetiao : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public void OnPointerDown(PointerEventData eventData)
    {
        GameData.gamedata.IS_Xuetiao = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GameData.gamedata.IS_Xuetiao = false;
    }
}

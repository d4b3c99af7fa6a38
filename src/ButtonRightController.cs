/*
 * Keeps RollController's right-steer flag true only while a pointer is held down on this button;
 * BattleWnd attaches it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonRightController : MonoBehaviour,IPointerDownHandler, IPointerUpHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        RollController.instance._RightButton = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        RollController.instance._RightButton = false;
    }
}

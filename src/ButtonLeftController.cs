/*
 * Keeps RollController's left-steer flag true only while a pointer is held down on this button;
 * BattleWnd attaches it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonLeftController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
       RollController.instance._LeftButton = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        RollController.instance._LeftButton = false;
    }
}

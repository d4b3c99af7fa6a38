/*
 * Sets RollController's start flag whenever the UI element it is attached to is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 点击
/// </summary>
public class StartPoint : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        RollController.instance.isStart = true;
    }
}

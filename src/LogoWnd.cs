/*
 * Logo window whose Initialize has no body, so calling it sets nothing up.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = System.Random;
using Text = UnityEngine.UI.Text;

public class LogoWnd : BaseWnd
{
    public void Initialize()
    {
    }
}

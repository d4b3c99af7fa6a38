/*
 * Buys a shop item when it is clicked. If the saved diamond count covers the price, the item
 * object is removed, the price is deducted, an ownership flag is set and saved, and the shop
 * refreshes; otherwise a knock plays and the shop reports too few coins.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class ClickPointChose : MonoBehaviour, IPointerClickHandler
{
    public ShopCfg cfg;
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(gameObject.name);
        if (SaveManager.diamondAmmound >= cfg.NeedCoinNum)
        {
            Destroy(gameObject);
            SaveManager.diamondAmmound -= cfg.NeedCoinNum;
            AudioManager.Instance.PlayerAddLv();
            // The flag index is the ID minus the first ID of its band, so ID 1003 sets S_AddExp[2]
            // and ID 2002 sets S_AddCoin[1].
            if (cfg.ID >= 1000 && cfg.ID <= 2000)
            {
                SaveManager.S_AddExp[cfg.ID-1001] = 1;
            }else if (cfg.ID >= 2000)
            {
                SaveManager.S_AddCoin[cfg.ID-2001] = 1;
            }

            SaveManager.SaveData();
            ShopWnd._Act_ChangeShow.Invoke();
        }
        else
        {
            AudioManager.Instance.PlayKnockClip();
            ShopWnd._Act_CoinNumNotEnough.Invoke();
        }

    }
}

/*
 * Drives one row of the coin tab. setData fills the icon, description, amount and gem price from a
 * ShopCoinUnit and records the row index. A click on row 0 plays an ad and raises PlayADEvent when
 * the ad succeeds; a click on any other row raises BuyEvent for the shop to charge gems.
 */
using UnityEngine;

public class singleCoinsData : MonoBehaviour {
	
    public delegate void EventHandler(singleCoinsData sender);
    public event EventHandler BuyEvent;
    public event EventHandler PlayADEvent;

    private ShopBaseData.ShopCoinUnit data;
    public ShopBaseData.ShopCoinUnit Data
    {
        get { return data; }
    }
    /// <summary>
    /// Stays -1 until setData runs.
    /// </summary>
    private int itemIndex = -1;
    public int ItemIndex
    {
        get { return itemIndex; }
    }

	public UISprite icon;
	public number num;
	public number rmb;
	public UILabel des;
	public GameObject btnBuy;

    public GameObject hotIcon;
    public GameObject saleIcon;

    public GameObject playFreeIcon;
    public GameObject buyWrod;
	
	public void setData(ShopBaseData.ShopCoinUnit unit, int index)
	{
        data = unit;
        itemIndex = index;
        icon.spriteName=data.icon;
		des.text = data.des;
		num.setNumber(data.num);
		rmb.setNumber(data.GEM);
        // Row 0 is the free ad row, so it shows the play-free icon in place of the buy word.
        if (index == 0)
        {
            buyWrod.SetActive(false);
            playFreeIcon.SetActive(true);
        }
        else
        {
            buyWrod.SetActive(true);
            playFreeIcon.SetActive(false);
        }
	}

    public void OnButtonClicked()
    {
        if (itemIndex == 0)
        {
            // PlayADSucceed is passed as the ad callback, so PlayADEvent fires only if ADManager
            // reports success.
            ADManager.Instance.advertisement(ADManager.ADType.FromShopCoinPage, PlayADSucceed);
            return;
        }

        if (BuyEvent != null)
        {
            BuyEvent(this);
        }
    }

    public void PlayADSucceed()
    {
        if (PlayADEvent != null)
        {
            PlayADEvent(this);
        }
    }
}

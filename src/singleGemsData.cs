/*
 * Drives one row of the gem tab, whose behavior depends on its index. Row 0 is a free ad reward,
 * row 1 is the ad-removal in-app purchase with its own panel, and every other row is a gem pack
 * bought through IAPManager. setData picks the panel and icons for the role and shows the
 * real-money price. Clicks start the ad or purchase, and the success callbacks raise PlayADEvent,
 * CancelADEvent or RMBPayEvent for the shop.
 */
using UnityEngine;

public class singleGemsData : MonoBehaviour {

    public delegate void BuyHandler(singleGemsData sender);
    public event BuyHandler RMBPayEvent;
    public event BuyHandler PlayADEvent;
    public event BuyHandler CancelADEvent;

    private ShopBaseData.ShopGemUnit data;
    public ShopBaseData.ShopGemUnit Data
    {
        get { return data; }
    }
    private int itemIndex = -1;
    public int ItemIndex
    {
        get { return itemIndex; }
    }

    public UISprite icon;
    public UILabel des;
    public number num;
    public Transform numRmb;
    public GameObject btnBuy;

    public GameObject DelADPanel;
    public GameObject commonPanel;

    public GameObject hotIcon;
    public GameObject saleIcon;

    public GameObject playFreeIcon;
    public GameObject buyWrod;

	/// <summary>
	/// The index must be set before the click handler runs, because it chooses both the layout here
	/// and the action on click.
	/// </summary>
	public void setData (ShopBaseData.ShopGemUnit unit, int index)
	{
        data = unit;
        itemIndex = index;

        if (index == 0)
        {
            DelADPanel.SetActive(false);
            commonPanel.SetActive(true);
            buyWrod.SetActive(false);
            playFreeIcon.SetActive(true);
        }
        else if (index == 1)
        {
            DelADPanel.SetActive(true);
            commonPanel.SetActive(false);
            buyWrod.SetActive(true);
            playFreeIcon.SetActive(false);
            hotIcon.SetActive(true);
        }
        else 
        {
            DelADPanel.SetActive(false);
            commonPanel.SetActive(true);
            buyWrod.SetActive(true);
            playFreeIcon.SetActive(false);
        }

        icon.spriteName=data.icon;
        des.text = data.des;
        // The label shows the real-money price (RMB), not the gem amount.
        CommonMethods.DspNumNGUI(data.RMB, numRmb, false, NumAlignType.Left, 18.0f);
        num.setNumber(data.num);
	}

    public void OnButtonClicked()
    {
        Debug.Log("OnButtonClicked  ");

        if (itemIndex == 0)
        {
            ADManager.Instance.advertisement(ADManager.ADType.FromShopGemPage, PlayADSucceed);
            Debug.Log("OnButtonClicked   play AD");
            return;
        }

        if (itemIndex == 1)
        {
            Debug.Log("OnButtonClicked   cancel AD");
            IAPManager.Instance.BuyIap(IAPManager.IapType.DelAD_RMB1, BuyIapSucceed_CancelAD);
            return;
        }

        // Rows 2 and up map to a purchase type by casting the index, so the IapType values must
        // line up with row indices.
        IAPManager.Instance.BuyIap(IndexToIapType(), BuyIapSucceed);
        Debug.Log("OnButtonClicked   BuyIap  type = " + IndexToIapType());
    }

    public void BuyIapSucceed()
    {
        if (RMBPayEvent != null)
        {
            RMBPayEvent(this);
        }
    }

    public void BuyIapSucceed_CancelAD()
    {
        if (CancelADEvent != null)
        {
            CancelADEvent(this);
        }
    }

    public void PlayADSucceed()
    {
        if (PlayADEvent != null)
        {
            PlayADEvent(this);
        }
    }

    /// <summary>
    /// A direct cast: row 3 becomes (IAPManager.IapType)3.
    /// </summary>
    IAPManager.IapType IndexToIapType()
    {
        return (IAPManager.IapType)itemIndex;
    }


}

/*
 * Drives one row of the props tab. setData picks a single-item or multi-item layout and sets the
 * price as gems or real money, depending on which price is positive. A click on a gem-priced row
 * raises BuyEvent for the shop to charge gems. A real-money row starts an in-app purchase whose
 * success raises BuyIapSucceedEvent, and the shop then grants the items.
 */
using UnityEngine;

public class singlePropsData : MonoBehaviour
{

    public delegate void BuyHandler(singlePropsData sender);
    public event BuyHandler BuyEvent;
    public event BuyHandler BuyIapSucceedEvent;

    private ShopBaseData.ShopItemUnit data;
    public ShopBaseData.ShopItemUnit Data
    {
        get { return data; }
    }
    private int itemIndex = -1;
    public int ItemIndex
    {
        get { return itemIndex; }
    }

    public Transform numPrice;
    public UILabel des;
    public UILabel des_multi;

    public GameObject gemPriceIcon;
    public GameObject rmbPriceIcon;

    public IconWithLabelNum single_x;
    public IconWithLabelNum[] multi_x;

    /// <summary>
    /// Set by setData; when both prices are zero it keeps its previous value and neither price icon
    /// is changed.
    /// </summary>
    public bool bRMBPay;

    public GameObject hotIcon;
    public GameObject saleIcon;
    
	public void setData (ShopBaseData.ShopItemUnit unit, int index)
	{
        data = unit;
        itemIndex = index;

        // Rows with more than one item use the multi layout, and multi_x needs at least as many
        // entries as itemId; the arrays icon and num are read at the same indices as itemId.
        if (data.itemId.Length > 1)
        {
            single_x.transform.parent.gameObject.SetActive(false);
            multi_x[0].transform.parent.gameObject.SetActive(true);
            for (int i = 0; i < data.itemId.Length; i++)
            {
                multi_x[i].SetData(data.icon[i], data.num[i]);
            }
            des_multi.text = data.des;
        }
        else
        {
            single_x.transform.parent.gameObject.SetActive(true);
            multi_x[0].transform.parent.gameObject.SetActive(false);
            single_x.SetData(data.icon[0], data.num[0]);
            des.text = data.des;
        }

        

        // The gem price wins whenever it is above zero; the real-money price is used only when the
        // gem price is zero or less.
        if (data.GEM > 0)
        {
                CommonMethods.DspNumNGUI(data.GEM, numPrice, false, NumAlignType.Left, 18.0f);

            bRMBPay = false;
            gemPriceIcon.SetActive(true);
            rmbPriceIcon.SetActive(false);
        }
        else if (data.RMB > 0.0f)
        {
             CommonMethods.DspNumNGUI(data.RMB, numPrice, false, NumAlignType.Left, 18.0f);
            bRMBPay = true;
            gemPriceIcon.SetActive(false);
            rmbPriceIcon.SetActive(true);
        }
	}

    /// <summary>
    /// Real-money rows never raise BuyEvent, so the shop's gem charge and daily key limit do not
    /// apply to them.
    /// </summary>
    public void OnButtonClicked()
    {
        
        if (bRMBPay)
        {
            IAPManager.Instance.BuyIap(IndexToIapType(), BuyIapSucceed);
            return;
        }
        if (BuyEvent != null)
        {
            BuyEvent(this);
        }
    }

    public void BuyIapSucceed()
    {
        Debug.Log("buy gems success");
        if (BuyIapSucceedEvent != null)
        {
            BuyIapSucceedEvent(this);
        }
    }

    /// <summary>
    /// Only rows 0, 2 and 4 have purchase types; a real-money row at any other index asks
    /// IAPManager for None.
    /// </summary>
    IAPManager.IapType IndexToIapType()
    {
        switch (itemIndex)
        {
            case 0:
                return IAPManager.IapType.Prop_wallAndPush_RMB30;
            case 2:
                return IAPManager.IapType.Prop_wall_RMB6;
            case 4:
                return IAPManager.IapType.Prop_push_RMB6;
            default:
                return IAPManager.IapType.None;
        }
    }

}

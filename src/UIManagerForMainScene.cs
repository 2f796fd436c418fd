/// <summary>
/// Main scene UI: what the slots scene's UI shows, and the skill counts too.
/// </summary>
public class UIManagerForMainScene : UIManager
{
    private static UIManagerForMainScene me;
    public static new UIManagerForMainScene Instance { get { return me; } }

    public UILabel skill1Num;
    public UILabel skill2Num;
    public bool BarShowingForGetHint;

    void Awake()
    {
        me = this;
    }

    protected override void Start()
    {
        base.Start();
        shop.UpdateUIProp_Skill1 += updatePropsNumShow;
        shop.UpdateUIProp_Skill2 += updatePropsNumShow;
    }

    public override void updatePropsNumShow(bool bShakeNum)
    {
        base.updatePropsNumShow(bShakeNum);
        skill1Num.text = _dataManager.skill1Num.ToString();
        skill2Num.text = _dataManager.skill2Num.ToString();
    }
}

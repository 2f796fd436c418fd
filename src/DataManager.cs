/// <summary>
/// The player's saved data. Each Update/update method adds its argument to its value. Arrays with
/// one entry per hero are indexed by HeroType, gemNum by GemType. The daily counters belong to day,
/// the local date in yyyy-MM-dd form.
/// </summary>
public class DataManager
{
    public int hero;
    public int gems;
    public int coins;
    public int skill1Num;
    public int skill2Num;
    public int key1Num;
    public int ADCanceled;
    public int dailyADRewardNum_shop;
    public int dailyBuyKeyCnt_shopKey = 5;
    public int dailyGemNum;
    public int[] gift4FstNoCoin = new int[3];
    public int[] allLabaNum = new int[3];
    public int[] gemNum = new int[9];
    public int LastSceneIndex;
    public string gotoSceneName;
    public string day;

    public void UpdateGemsNum(int num)
    {
        gems += num;
    }

    public void UpdateCoinNum(int num)
    {
        coins += num;
    }

    public void UpdataDailyADRewardNum_shop(int num)
    {
        dailyADRewardNum_shop += num;
    }

    public void updateSkill1Num(int num)
    {
        skill1Num += num;
    }

    public void updateSkill2Num(int num)
    {
        skill2Num += num;
    }

    public void updateKey1Num(int num)
    {
        key1Num += num;
    }

    public void updateDailyGemNum(int num)
    {
        dailyGemNum += num;
    }

    public void UpdateAllLaBaNum(int heroType)
    {
        allLabaNum[heroType] += 1;
    }

    /// <summary>
    /// On a day other than theirs, the daily counters start again and belong to today.
    /// </summary>
    public void StartDay(string today)
    {
        if (day != today)
        {
            dailyADRewardNum_shop = 0;
            dailyBuyKeyCnt_shopKey = 5;
            dailyGemNum = 0;
            day = today;
        }
    }

    /// <summary>
    /// The scene the loading scene goes on to.
    /// </summary>
    public void setGotoSceneName(string name)
    {
        gotoSceneName = name;
    }
}

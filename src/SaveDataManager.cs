using UnityEngine;

/// <summary>
/// Reads the saved DataManager from PlayerPrefs, or starts a new one, with the daily counters of
/// today, and writes it back on Save.
/// </summary>
public class SaveDataManager
{
    private const string SaveKey = "DataManager";

    private static SaveDataManager me;
    public static SaveDataManager Instance
    {
        get
        {
            if (me == null)
            {
                me = new SaveDataManager();
            }
            return me;
        }
    }

    public DataManager _dataManager;

    public SaveDataManager()
    {
        string json = PlayerPrefs.GetString(SaveKey, string.Empty);
        _dataManager = json == string.Empty ? new DataManager() : JsonUtility.FromJson<DataManager>(json);
        _dataManager.StartDay(System.DateTime.Now.ToString("yyyy-MM-dd"));
    }

    public void Save(HeroType hero)
    {
        _dataManager.hero = (int)hero;
        PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(_dataManager));
        PlayerPrefs.Save();
    }
}

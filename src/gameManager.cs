using UnityEngine;

/// <summary>
/// Main scene manager: registers the platform handler, loads config and save data, and keeps the
/// collected gem counts in the save.
/// </summary>
public class gameManager : MonoBehaviour
{
    private static gameManager me;
    public static gameManager Instance { get { return me; } }

    public BaseDataManager _bdm;
    public DataManager _dataManager;
    public int _hero;
    public ItemManager _itemManager;
    public GemManager _gemManager;
    public bool bPause;

    void Awake()
    {
        me = this;
        unityPlatformMessageHandle.InitSelf();
        _bdm = new BaseDataManager();
        _dataManager = SaveDataManager.Instance._dataManager;
        _hero = _dataManager.hero;
    }

    void Start()
    {
        LoadGem();
        IAPManager.Instance.CheckOrder();
    }

    private void LoadGem()
    {
        for (GemType type = GemType.Red; type <= GemType.Purple; type++)
        {
            _gemManager.LoadGem(type, _dataManager.gemNum[(int)type]);
        }
    }

    public void addGem(int type)
    {
        _dataManager.gemNum[type] += 1;
    }

    public void clearGem()
    {
        System.Array.Clear(_dataManager.gemNum, 0, _dataManager.gemNum.Length);
    }

    /// <summary>
    /// Saves and leaves for the start scene through the loading scene.
    /// </summary>
    public void SwitchScene()
    {
        SaveDataManager.Instance.Save((HeroType)_hero);
        _dataManager.setGotoSceneName(sceneType.start.ToString());
        Application.LoadLevel(sceneType.loading.ToString());
    }

    public void Pause()
    {
        bPause = true;
    }
}

using UnityEngine;

/// <summary>
/// Slots scene manager: registers the platform handler and loads config and save data.
/// </summary>
public class SlotManager : MonoBehaviour
{
    private static SlotManager me;
    public static SlotManager Instance { get { return me; } }

    public BaseDataManager _bdm;
    public DataManager _dataManager;
    public int _hero;

    void Awake()
    {
        me = this;
        unityPlatformMessageHandle.InitSelf();
        _bdm = new BaseDataManager();
        _dataManager = SaveDataManager.Instance._dataManager;
        _hero = _dataManager.hero;
    }
}

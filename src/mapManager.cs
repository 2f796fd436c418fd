using UnityEngine;

/// <summary>
/// The table's map pieces.
/// </summary>
public class mapManager : MonoBehaviour
{
    private static mapManager me;
    public static mapManager Instance { get { return me; } }

    public GameObject wall;

    void Awake()
    {
        me = this;
    }

    public void SkillWall_fromSystem()
    {
        // wall is inactive until this call shows it.
        wall.SetActive(true);
    }
}

/*
 * Test helpers that drive the game through the host. Load clears stored prefs and the static "me"
 * field of six singleton types, lets the caller edit the save data, then starts the scene with
 * console output going into Log. The other members find objects in Engine.Objects by name and act
 * on them, stepping one zero-length frame after each change. This state is static, which is why
 * the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene through the host with an empty save and fresh singletons, and clicks as NGUI does.
/// </summary>
static class Play
{
    /// <summary>
    /// Replaced on each Load, so it holds only what the current scene wrote through Debug, which
    /// writes to Console.
    /// </summary>
    public static StringWriter Log;

    public static void Load(string scene, Action<DataManager> save = null)
    {
        PlayerPrefs.DeleteAll();
        foreach (Type type in new[] { typeof(SaveDataManager), typeof(IAPManager), typeof(ADManager),
            typeof(SwitchControl), typeof(PlatformInterface), typeof(NetManager) })
        {
            // Nulling "me" makes the next Instance or getInstance call work on a new object rather
            // than one left over from an earlier test.
            type.GetField("me", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        // This runs after the reset and before Scenes.Load, so its edits are part of the save the
        // scene starts with.
        save?.Invoke(Data);
        Console.SetOut(Log = new StringWriter());
        Scenes.Load(scene);
    }

    public static DataManager Data { get { return SaveDataManager.Instance._dataManager; } }
    public static PlatformInterface Platform { get { return PlatformInterface.getInstance(); } }
    public static string Tip { get { return Get<Tooltip>("Tooltip").label.text; } }

    public static GameObject Find(string name)
    {
        // OrderBy on !activeInHierarchy puts active objects first, and because the sort is stable,
        // the engine's order is kept within each group. An inactive match is still returned, and
        // no match gives null, so Get and Click then throw.
        return Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static void Click(string name, string message = "OnClick")
    {
        Find(name).SendMessage(message);
        // The zero-length step lets the handlers' changes take effect before the test asserts on
        // them.
        Engine.Step(0f);
    }

    public static void Show(string name)
    {
        Find(name).SetActive(true);
        Engine.Step(0f);
    }

    public static shopContor OpenShop(shopContor.labelType tab = shopContor.labelType.GEM)
    {
        Show("shop");
        Get<shopContor>("shop").setLabel(tab);
        return Get<shopContor>("shop");
    }

    public static int Spawned(EItemSpVaule type)
    {
        return Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<ItemUnit>() != null
            && o.GetComponent<ItemUnit>().coinSpVaule == type);
    }
}

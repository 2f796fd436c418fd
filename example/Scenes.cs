/*
 * Creates the objects of the main or slots scene in code. Load resets the engine, passes the
 * chosen builder to Engine.LoadScene and runs one zero-time frame. Every object comes from Add,
 * which makes a named GameObject, adds the component and runs a callback that sets references to
 * other objects. Wire then fills each public GameObject or component field that is still empty
 * with a new child. Anything a callback refers to, such as the shop handed to the UI managers,
 * must be built before it. Pool prefabs are created first, then moved under their SpawnPool and
 * switched off.
 */
using System;
using System.Linq;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Builds the objects a scene holds, with their fields wired as the scene file would wire them.
/// Art is blank: sprites and labels only keep their names and texts.
/// </summary>
public static class Scenes
{
    public static void Load(string scene)
    {
        Engine.Reset();
        // Only the exact text of the slots member picks BuildSlots. Any other name, unknown ones
        // included, builds the main scene.
        Engine.LoadScene(scene, scene == sceneType.slots.ToString() ? (Action)BuildSlots : BuildMain);
        Engine.Step(0f);
    }

    static void BuildMain()
    {
        ItemManager itemManager = Add<ItemManager>("ItemManager", null);
        // Seven gems, gem1 to gem7, under the manager, all marked for UI and so created active.
        GemManager gemManager = Add<GemManager>("GemManager", null, g =>
            g.gems = Enumerable.Range(1, 7).Select(i => Gem("gem" + i, g.transform, true)).ToArray());
        // The managers built above are assigned here, and Wire skips these fields because they are
        // no longer null.
        Add<gameManager>("gameManager", null, m => { m._itemManager = itemManager; m._gemManager = gemManager; });
        Add<logicManager>("logicManager", null);
        Add<TeachManager>("TeachManager", null, t => t.teachView = Add<UILabel>("teachView", t.transform, null, false));
        Add<EffectManager>("EffectManager", null);
        Add<mapManager>("mapManager", null, m => m.wall = Go("wall", m.transform, false));
        // Three slot objects, each with a MeshRenderer. The array holds their transforms, whose
        // texture offsets Show prints.
        Add<FruitMachine>("FruitMachine", null, f =>
            f._Slots = Enumerable.Range(1, 3).Select(i => Add<MeshRenderer>("slot" + i, f.transform).transform).ToArray());

        // Gem builds this prefab inactive because it is not for UI, and Pool deactivates it again
        // after reparenting.
        Pool("MoveGem", Gem("moveGem", null, false).gameObject);
        Pool("GetHint", Add<GetHint>("getHint", null, h =>
        {
            h.gameObject.AddComponent<TweenAlpha>();
            h.num = Add<UISprite>("num", h.transform);
            h.num.gameObject.AddComponent<TweenAlpha>();
        }).gameObject);
        Pool("Item", Add<ItemUnit>("item", null).gameObject);
        // One bare prefab per EffectType member, named after it, so EffectManager can spawn an
        // effect by type.ToString().
        Pool("Effect", Enum.GetNames(typeof(EffectManager.EffectType)).Select(name => new GameObject(name)).ToArray());

        Transform ui = new GameObject("UI Root").transform;
        Add<GetHintManager>("GetHintManager", ui, h =>
        {
            // Each fly-to target gets an Icon parent carrying UIPlayAnimation.
            h.sCoin1Pos = IconTarget("sCoin1Pos", h.transform);
            h.sCoin2Pos = IconTarget("sCoin2Pos", h.transform);
            h.keyPos = IconTarget("keyPos", h.transform);
            h.comboReward = Go("comboReward", h.transform, false);
        });
        // BuildUI returns the shop so it can be handed to the UI manager built next.
        shopContor shop = BuildUI(ui);
        Add<UIManagerForMainScene>("UIManagerForMainScene", ui, u =>
        {
            u.shop = shop;
            // Built inactive; RewardMulti.ShowRewards switches it on only when asked to show now.
            u.rewardMulti = Add<RewardMulti>("rewardMulti", u.transform, null, false);
        });
    }

    static void BuildSlots()
    {
        Add<SlotManager>("SlotManager", null);
        Transform ui = new GameObject("UI Root").transform;
        shopContor shop = BuildUI(ui);
        Add<UIManager>("UIManager", ui, u =>
        {
            u.shop = shop;
            u.rewardMulti = Add<RewardMulti>("rewardMulti", u.transform, null, false);
        });
    }

    /// <summary>
    /// What both scenes hold: sound, pause screen, quit dialog, the shop with its tabs (gems open)
    /// and its row templates, and the tooltip, whose to-shop button opens that shop.
    /// </summary>
    static shopContor BuildUI(Transform ui)
    {
        Add<SoundManager>("SoundManager", null);
        Add<pauseScreenContro>("pauseScreen", ui, null, false);
        Add<quitGame>("quitGame", ui, null, false);
        // The shop is built inactive. Of its three panels only the gems parent starts active, so
        // the gems tab starts open.
        shopContor shop = Add<shopContor>("shop", ui, s =>
        {
            s.singleGemsParent = Go("singleGemsParent", s.transform, true);
            s.singleCoinsParent = Go("singleCoinsParent", s.transform, false);
            s.singlePropsParent = Go("singlePropsParent", Add<UIScrollView>("propsPanel", s.transform, null, false).transform, true);
            // The props tab toggles the scroll view, the parent, because the props parent itself
            // stays active inside it.
            OpenClose[] tabs = { Tab("btnGems", s.singleGemsParent), Tab("btnCoin", s.singleCoinsParent),
                Tab("btnProp", s.singlePropsParent.transform.parent.gameObject) };
            foreach (OpenClose tab in tabs)
            {
                // Tabs are created at the root and moved under the shop here. All three share one
                // array, so a click on any tab opens its panel and closes the other two.
                tab.transform.parent = s.transform;
                tab.tabs = tabs;
            }
            s.btnGems = tabs[0].gameObject;
            s.btnCoin = tabs[1].gameObject;
            s.btnProp = tabs[2].gameObject;
            // Row templates start inactive. The callback creates the named children, and Wire
            // creates the rest.
            s.singleGems = Add<singleGemsData>("singleGems", s.transform, r =>
            {
                r.btnBuy = Add<UISprite>("btnBuy", r.transform).gameObject;
                r.buyWrod = Add<UILabel>("buyWrod", r.transform).gameObject;
                r.hotIcon = Go("hotIcon", r.transform, false);
                r.saleIcon = Go("saleIcon", r.transform, false);
            }, false).gameObject;
            s.singleCoins = Add<singleCoinsData>("singleCoins", s.transform, r =>
            {
                r.btnBuy = Add<UISprite>("btnBuy", r.transform).gameObject;
                r.saleIcon = Go("saleIcon", r.transform, false);
            }, false).gameObject;
            s.singleProps = Add<singlePropsData>("singleProps", s.transform, r =>
            {
                r.hotIcon = Go("hotIcon", r.transform, false);
                r.saleIcon = Go("saleIcon", r.transform, false);
                r.single_x = Add<IconWithLabelNum>("single_x", Go("single", r.transform, true).transform);
                Transform multi = Go("multi", r.transform, true).transform;
                r.multi_x = new[] { Add<IconWithLabelNum>("multi_x0", multi), Add<IconWithLabelNum>("multi_x1", multi) };
            }, false).gameObject;
            // The status bar hangs under the UI root, not under the shop, so it stays outside the
            // shop's subtree.
            s.statusBar = Add<TweenScale>("statusBar", ui, null, false).gameObject;
        }, false);
        // Built after the shop so that its field can point at it.
        Add<Tooltip>("Tooltip", ui, t => t.shop = shop);
        return shop;
    }

    static OpenClose Tab(string name, GameObject panel)
    {
        // Created without a parent; the shop callback reparents it.
        return Add<OpenClose>(name, null, t => t.panel = panel);
    }

    static Gem Gem(string name, Transform parent, bool isForUI)
    {
        // isForUI also decides whether the gem object starts active.
        return Add<Gem>(name, parent, g =>
        {
            g.isForUI = isForUI;
            g.gameObject.AddComponent<MeshRenderer>();
        }, isForUI);
    }

    /// <summary>
    /// A fly-to target under an icon that shakes when something arrives.
    /// </summary>
    static Transform IconTarget(string name, Transform parent)
    {
        // Returns the inner child, so sCoin1Pos sits under an object named sCoin1PosIcon.
        return Go(name, Add<UIPlayAnimation>(name + "Icon", parent).transform, true).transform;
    }

    static void Pool(string poolName, params GameObject[] prefabs)
    {
        // The pool's object name and poolName are the keys EffectManager and ItemManager pass to
        // PoolManager.Pools, such as "Effect" and "Item".
        SpawnPool pool = Add<SpawnPool>(poolName, null, p =>
        {
            p.poolName = poolName;
            p.prefabs = prefabs.Select(prefab => prefab.transform).ToArray();
        });
        foreach (GameObject prefab in prefabs)
        {
            // The Effect prefabs start active, so this deactivation is what hides them.
            prefab.transform.parent = pool.transform;
            prefab.SetActive(false);
        }
    }

    static GameObject Go(string name, Transform parent, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        // An inactive parent also hides its active children, because activeInHierarchy follows the
        // whole parent chain.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A new object holding a T. set wires the fields that point elsewhere; every public
    /// GameObject or component field still empty then gets a child object of its own, named after
    /// the field.
    /// </summary>
    static T Add<T>(string name, Transform parent, Action<T> set = null, bool active = true) where T : Component
    {
        T component = Go(name, parent, active).AddComponent<T>();
        if (set != null)
        {
            set(component);
        }
        // Wire runs after the callback, so only the fields the callback left null get generated
        // children.
        Wire(component);
        return component;
    }

    static void Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            // Skips fields already set, fields not of GameObject or component type, and abstract
            // types, which AddComponent cannot create.
            if (field.GetValue(component) != null || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) || type.IsAbstract)
            {
                continue;
            }
            GameObject child = Go(field.Name, component.transform, true);
            // GameObject and Transform fields take the child's own transform, since a Transform
            // cannot be added. Other types get the component added, so IconWithLabelNum.icon
            // becomes a child named icon holding a UISprite.
            Component value = type == typeof(GameObject) || type == typeof(Transform) ? child.transform : child.AddComponent(type);
            // Recursion wires the new component's own empty fields in turn, building nested
            // children.
            Wire(value);
            field.SetValue(component, type == typeof(GameObject) ? (object)child : value);
        }
    }
}

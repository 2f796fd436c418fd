#if UNITY_5 || UNITY_4
#if UNITY_4
// used only for compatibility with Unity 5 when using Unity 4.x
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        ///   <para>Adds the scene to the current loaded Scenes.</para>
        /// </summary>
        Additive,
        /// <summary>
        ///   <para>Closes all current loaded Scenes and loads a Scene.</para>
        /// </summary>
        Single,
    }
}
#endif

namespace CodeStage.AdvancedFPSCounter.Label
{
#endif
    /// <summary>
    /// Determines where do you want to anchor your label component inside canvas component.
    /// </summary>
    public enum LabelAnchor : byte
    {
        /// <summary>
        /// Upper left corner.
        /// </summary>
        UpperLeft,
        /// <summary>
        /// Upper right corner.
        /// </summary>
        UpperRight,
        /// <summary>
        /// Lower left corner.
        /// </summary>
        LowerLeft,
        /// <summary>
        /// Lower right corner.
        /// </summary>
        LowerRight,
    }
#if UNITY_5 || UNITY_4
}
#endif

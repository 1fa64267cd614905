using UnityEngine;

/// <summary>
///     Stores a "Read Me" message, to help developers understand the scene.
/// </summary>
public class Readme : ScriptableObject
{
    /// <summary>
    ///     Icon texture
    /// </summary>
    public Texture2D icon;

    /// <summary>
    ///     Title String
    /// </summary>
    public string title;

    /// <summary>
    ///     Text sections and Link Urls
    /// </summary>
    public Section[] sections;

    /// <summary>
    /// Flag stored on the asset itself, so it persists between editor sessions once saved.
    /// </summary>
    public bool loadedLayout;

    /// <summary>
    ///     Serializable class used to store each section.
    /// </summary>
    [System.Serializable]
    public class Section
    {
        /// <summary>
        ///     Section heading
        /// </summary>
        public string heading;

        /// <summary>
        ///     Link text
        /// </summary>
        public string linkText;

        /// <summary>
        ///     Section Text
        /// </summary>
        public string text;

        /// <summary>
        ///     Link URL
        /// </summary>
        public string url;
    }
}

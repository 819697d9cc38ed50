/*
 * Stores readme data as an asset: an icon with a width cap, titles, and sections, each with
 * heading, text and link.
 */
using System;
using UnityEngine;

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public string titlesub;
    public Section[] sections;
    public bool loadedLayout;
    public float iconMaxWidth = 128f;
    
    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}

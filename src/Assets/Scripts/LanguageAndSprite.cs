/*
 * Serializable pair linking a language string to a sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class LanguageAndSprite
{
    public string language;
    public Sprite sprite;
}

/*
 * At Start or on request, runs HandleLocking on each menu character. On request, it also sets each
 * character's animator Level integer to that character's saved skin level, looked up by object
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterSelector : MonoBehaviour
{
    public List<MenuCharacter> characters;

    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].HandleLocking();
        }
    }

    public void InitializeCharacterAnimators()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].animator.SetInteger("Level", InfiniteDataManager.GetSkinLevel(characters[i].name));
        }
    }
}

/*
 * Shows only the listed character whose object name equals the given name, starting with the saved
 * skin; a name with no match hides them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterDisplayer : MonoBehaviour
{
    public List<GameObject> characters;

    void Start()
    {
        SelectCharacter(InfiniteDataManager.GetSelectedSkin());
    }

    public void SelectCharacter(string characterName)
    {
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].SetActive(characters[i].name == characterName);
        }
    }
}

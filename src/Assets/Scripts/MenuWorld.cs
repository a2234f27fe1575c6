/*
 * Menu entry for one world, holding its scene, ambience, background and per-level upgrade costs.
 * The world level is read from saved data once and cached until LevelUp stores the upgraded value.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuWorld : MonoBehaviour
{
    public string worldName;
    public string sceneName;
    public string ambienceEvent;

    public GameObject background;
    public List<LevelUpElementGroup> levelUpElements;

    private int? worldLevel;

    public int WorldLevel
    {
        get
        {
            if (!worldLevel.HasValue)
            {
                worldLevel = InfiniteDataManager.GetWorldLevel(worldName);
            }
            return worldLevel.Value;
        }
    }

    public int LevelUpCost
    {
        get
        {
            int worldLv = WorldLevel - 1;
            // With three level-up entries, level 2 reads the cost at index 1, while level 4 gets
            // -1 because no entry exists for it.
            if (worldLv >= levelUpElements.Count)
            {
                return -1;
            }
            return levelUpElements[WorldLevel - 1].cost;
        }
    }

    public void LevelUp()
    {
        worldLevel = InfiniteDataManager.UpgradeWorld(worldName);
    }
}

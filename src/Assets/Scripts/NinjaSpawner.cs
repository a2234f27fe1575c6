/*
 * On Awake, keeps the ninja whose object name equals the saved skin, activating it and moving it
 * to the scene root, and destroys every other one.
 */
using UnityEngine;

public class NinjaSpawner : MonoBehaviour
{
    public GameObject[] ninjaObjects;

    void Awake()
    {
        string selectedSkin = InfiniteDataManager.GetSelectedSkin();
        for (int i = 0; i < ninjaObjects.Length; i++)
        {
            if (ninjaObjects[i].name == selectedSkin)
            {
                ninjaObjects[i].SetActive(true);
                ninjaObjects[i].transform.parent = null;
            }
            else
            {
                Destroy(ninjaObjects[i]);
            }
        }
    }
}

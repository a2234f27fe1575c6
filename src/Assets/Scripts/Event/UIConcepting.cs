/*
 * Exposes enabling and disabling any given object as callable methods.
 */
using UnityEngine;

public class UIConcepting : MonoBehaviour
{
    public void EnableObject(GameObject target)
    {
        target.SetActive(true);
    }

    public void DisableObject(GameObject target)
    {
        target.SetActive(false);
    }

}

/*
 * Only holds an item id string on a game object.
 */
using UnityEngine;

public class PurchaseableItem : MonoBehaviour
{
    public string itemId;
}

/*
 * Destroys the object it is on when Start runs.
 */
using UnityEngine;

public class SelfDestructIfNotIOS : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject);
    }
}

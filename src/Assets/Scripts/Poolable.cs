using UnityEngine;

public class Poolable : MonoBehaviour
{
    /// <summary>
    /// Reactivating the object marks the instance as taken from its pool.
    /// </summary>
    public virtual void WakeUp()
    {
        gameObject.SetActive(true);
    }

    // An inactive instance is free for its pool again.
    public virtual void ResetForPool()
    {
        gameObject.SetActive(false);
    }
}

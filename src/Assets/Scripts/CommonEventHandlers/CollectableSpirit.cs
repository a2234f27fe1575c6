/*
 * A trigger pickup: when a Player-tagged collider enters it, it plays its sound, hides itself and
 * adds value to the InfiniteScoreManager on the main camera. Spirit calls the same EnterNinja.
 */
using UnityEngine;

public class CollectableSpirit : MonoBehaviour
{
    public string collectSound = "Fubu/Collect Spirit";
    public int value = 1;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            EnterNinja();
        }
    }

    protected virtual void EnterNinja()
    {
        SoundManager.PlaySound(collectSound);
        gameObject.SetActive(false);
        Camera.main.GetComponent<InfiniteScoreManager>().GainMoney(value);
    }
}

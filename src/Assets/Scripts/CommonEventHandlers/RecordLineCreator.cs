/*
 * Builds an arc of dots whose radius is the saved high score, centred on the player's start
 * position, then reveals it once the player's distance nears that record. Start lays out the dots;
 * Update polls the score manager until the trigger is met.
 */
using UnityEngine;

public class RecordLineCreator : MonoBehaviour
{
    public Transform dotPrefab;
    public Transform dotParent;
    public int dotCount;
    public int activationDistance;
    public float anglePerDot;
    public InfiniteScoreManager infiniteScoreManager;

    Transform ninjaTransform;
    int radius;

    void Start()
    {
        ninjaTransform = GameObject.FindGameObjectWithTag("Player").transform;
        transform.position = ninjaTransform.position;
        radius = InfiniteDataManager.GetHighScore();

        // A high score of zero or less means there is no record, and the return also keeps the
        // divisions by radius below from dividing by zero.
        if (radius <= 0) return;

        //Altering y position for position-rotation consistency
        for (int i = 0; i < dotCount; ++i)
        {
            Transform dot = Instantiate(dotPrefab);
            dot.position = transform.position + Vector3.up * radius;
            dot.parent = dotParent;
            transform.Rotate(Vector3.back * anglePerDot / radius);
        }

        // Turns back by half the total sweep to centre the arc. For example, 10 dots with
        // anglePerDot 100 and radius 50 step 2 degrees each, then turn back 10.
        transform.Rotate(dotCount * .5f * Vector3.forward * anglePerDot / radius);

        // Resets this transform's rotation while keeping dotParent's world rotation unchanged.
        Quaternion r = dotParent.rotation;
        transform.rotation = Quaternion.identity;
        dotParent.rotation = r;
    }

    void Update()
    {
        // Fires activationDistance units before the record. Setting enabled to false stops Update,
        // so this runs only once.
        if (infiniteScoreManager.NinjaDistance >= radius - activationDistance)
        {
            Vector3 dir = (ninjaTransform.position - transform.position).normalized;
            transform.up = dir;
            dotParent.gameObject.SetActive(true);
            enabled = false;
        }
    }
}

/*
 * Keeps a background group near the camera: when the camera gets past the group by more than the
 * shared maximum distance, the group jumps ahead. A vertical jump also pushes every sprite in the
 * group 75 sorting orders further back.
 */
using UnityEngine;

public class ParallaxBackgroundGroup : MonoBehaviour
{
    private static int sortingOrderOffset = 75;

    public static float maxXDistance = 50;
    public static float maxYDistance = 30;

    private Ninja ninja;

    void Start()
    {

    }

    void FixedUpdate()
    {
        float xDistance = Camera.main.transform.position.x - transform.position.x;
        if (xDistance > maxXDistance)
        {
            // Moves the group to the far side of the camera: with the camera at x 60 and the group
            // at 0, the distance is 60 and the group moves to 120.
            float xPos = Camera.main.transform.position.x + xDistance;
            transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
        }

        float yDistance = Camera.main.transform.position.y - transform.position.y;
        if (yDistance > maxYDistance)
        {
            float yPos = Camera.main.transform.position.y + yDistance;
            transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
            ChangeSortingOrders(transform, -1);
        }

    }

    private void ChangeSortingOrders(Transform target, int direction)
    {
        foreach (Transform child in target)
        {
            ChangeSortingOrders(child, direction);
        }

        SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
        if (renderer)
        {
            renderer.sortingOrder += direction * sortingOrderOffset;
        }
    }
}

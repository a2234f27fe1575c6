/*
 * Trigger zone on a level piece: any 2D collider entering it generates one more piece and turns
 * the zone off until the piece wakes from the pool again.
 */
using UnityEngine;

public class LevelGeneratorTriggerArea : MonoBehaviour
{
    private LevelGenerator levelGenerator;
    private Ninja ninja;

	void Start ()
    {
        levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        levelGenerator.GeneratePiece();
        gameObject.SetActive(false);
    }
}

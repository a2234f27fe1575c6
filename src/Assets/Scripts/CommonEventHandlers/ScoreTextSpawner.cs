/*
 * On trigger entry, spawns a pooled floating text one unit above the player and advances the score
 * manager. The text is "+" followed by the world level read at start, for example "+3".
 */
using UnityEngine;

public class ScoreTextSpawner : Pooler
{
    static string scoreText;

    void Start()
    {
        scoreText = "+" + GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>().WorldLevel;
    }

    public override Poolable SpawnFromPool()
    {
        Poolable p = base.SpawnFromPool();
        AppearingText text = p.GetComponent<AppearingText>();
        text.ChangeText(scoreText);
        text.transform.position = GameObject.FindGameObjectWithTag("Player").transform.position + Vector3.up * 1;
        return p;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        SpawnFromPool();
        Camera.main.GetComponent<InfiniteScoreManager>().Progress();
    }
}

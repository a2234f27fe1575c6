/*
 * Checks every frame whether the Player-tagged Ninja has died. The first time it has, this records
 * the score from the InfiniteScoreManager on its own object, reports the death, and shows the
 * score and side-button canvases.
 */
using UnityEngine;

public class DeathScreen : MonoBehaviour
{
    public GameObject scoreCanvasObject;
    public GameObject sideButtonsCanvas;

    Ninja ninja;
    InfiniteScoreManager scoreManager;
    bool shown;

    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
        scoreManager = GetComponent<InfiniteScoreManager>();
    }

    void Update()
    {
        if (shown || !ninja.Dead) return;

        shown = true;
        InfiniteDataManager.RegisterScore(scoreManager.Score);
        InfiniteDataManager.ReportDeath();
        scoreCanvasObject.SetActive(true);
        sideButtonsCanvas.SetActive(true);
    }
}

/*
 * Shows a running score that, after a delay, grows by the level generator's world level and
 * triggers a gain animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfiniteScoreText : MonoBehaviour {

    public Text scoreText;
    public Animator animator;
    public float textAnimationSpeed;
    float startMoney;
    float currentMoney;
    int targetMoney;

    LevelGenerator levelGenerator;
    public float scoreAnimationDelay;

	// Use this for initialization
	void Start ()
    {
        levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
	}

    public void GainScore()
    {
        Invoke("StartAnimatingScore", scoreAnimationDelay);
    }

    void StartAnimatingScore()
    {
        startMoney = currentMoney;
        // The total accumulates across calls: with world level 3, two gains take it from 0 to 3 to
        // 6.
        targetMoney += levelGenerator.WorldLevel;
        scoreText.text = targetMoney.ToString();
        animator.SetTrigger("Gain Score");
    }

}

/*
 * Keeps the meters of active power-ups in a centred row. Each frame it adds newly active meters at
 * the right end, drops inactive ones, and slides every active meter toward its evenly spaced slot.
 * It also shuts down the power-up of every meter when the player goes from dead to alive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerUpMeterManager : MonoBehaviour
{
    public List<PowerUpMeter> meters;
    List<PowerUpMeter> activeMeters;
    public float step;
    public float moveSpeed;

    Ninja ninja;
    bool ninjaWasDead;

    public float meterFillLerpSpeed = 10f;

    // Use this for initialization
    void Start ()
    {
        activeMeters = new List<PowerUpMeter>();

        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();

        // The lerp speed is static on PowerUpMeter, so this one value applies to all meters.
        PowerUpMeter.fillLerpSpeed = meterFillLerpSpeed;
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateActiveMeters();
        AlignActiveMeters();

        HandleNinjaDead();
	}

    void HandleNinjaDead()
    {
        // Fires only on the first frame after a death ends, because ninjaWasDead still holds the
        // previous frame's state.
        if (!ninja.Dead && ninjaWasDead)
        {
            // Respawned! Turn off all active powers.

            for (int i = 0; i < meters.Count; i++)
            {
                meters[i].powerUp.ShutDown();
            }
        }

        ninjaWasDead = ninja.Dead;
    }

    void AlignActiveMeters()
    {
        for (int i = 0; i < activeMeters.Count; i++)
        {
            // Centres the row on 0: with 3 meters and a step of 100, the slots are -100, 0 and
            // 100.
            float leftEnd = -(step * 0.5f * (activeMeters.Count - 1));

            float targetX = leftEnd + step * i;

            // The lerp covers only part of the distance each frame, so meters glide into their new
            // slots when one is added or removed.
            float targetXLerped = Mathf.Lerp(activeMeters[i].transform.localPosition.x, targetX, moveSpeed * TimeManager.RealDeltaTime);

            RectTransform rectTransform = activeMeters[i].GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(targetXLerped, rectTransform.anchoredPosition.y);
        }
    }

    void UpdateActiveMeters()
    {
        for (int i = 0; i < meters.Count; i++)
        {
            if (meters[i].PowerUpActive)
            {
                if (!activeMeters.Contains(meters[i]))
                {
                    RectTransform rectTransform = meters[i].GetComponent<RectTransform>();

                    // A first meter starts in the centre, and later ones start one step right of
                    // the last active meter before alignment pulls them into place.
                    if (activeMeters.Count < 1)
                    {
                        rectTransform.anchoredPosition = new Vector2(0, rectTransform.anchoredPosition.y);
                    }
                    else
                    {
                        float rightX = activeMeters[activeMeters.Count - 1].GetComponent<RectTransform>().anchoredPosition.x + step;
                        rectTransform.anchoredPosition = new Vector2(rightX, rectTransform.localPosition.y);
                    }

                    activeMeters.Add(meters[i]);
                }
            }
            else if (activeMeters.Contains(meters[i]))
            {
                activeMeters.Remove(meters[i]);
            }
        }
    }
}

/*
 * Steps through an AnimationCurve by physics time. Tick adds fixedDeltaTime times timeScale, Value
 * is the curve at that time times moveScale, and Off turns true past the last key so the owner can
 * call ResetMotion.
 */
using System;
using UnityEngine;

[Serializable]
public class CurveTicker
{
    public AnimationCurve curve;
    public float timeScale = 1;
    public float moveScale = 1;

    float motionTime;

    public float MotionTime
    {
        get { return motionTime; }
        set { motionTime = value; }
    }

    public bool Off
    {
        get { return motionTime > curve.keys[curve.length - 1].time; }
    }

    public float Value
    {
        get { return curve.Evaluate(motionTime) * moveScale; }
    }

    public void Tick()
    {
        motionTime += Time.fixedDeltaTime * timeScale;
    }

    public void ResetMotion()
    {
        motionTime = 0;
    }
}

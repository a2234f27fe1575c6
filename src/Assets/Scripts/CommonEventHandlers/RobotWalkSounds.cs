/*
 * Plays the start and stop sounds when grounded walking begins or ends. It schedules the loop
 * sound loopDelay seconds after a start, and stopping before then cancels it.
 */
using UnityEngine;

public class RobotWalkSounds : MonoBehaviour
{
	public string walkStartEvent;
	public string walkLoopEvent;
	public string walkStopEvent;
	public float loopDelay = .63f;
	Ninja ninja;
	bool wasWalking;
	
	void Start ()
	{
		ninja = GetComponent<Ninja>();
	}
	
	void Update ()
	{
		bool isWalking = ninja.Grounded && ninja.Walking;
		
		if (!wasWalking && isWalking) {
			SoundManager.PlayParentedSound (walkStartEvent, gameObject);
			Invoke("PlayLoopSound", loopDelay);
		} else if (wasWalking && !isWalking) {
			SoundManager.PlayParentedSound (walkStopEvent, gameObject);
			// Cancels every pending Invoke on this component, which here is only the loop sound.
			CancelInvoke();
		}
		
		wasWalking = isWalking;
	}
	
	void PlayLoopSound()
	{
		SoundManager.PlayParentedSound (walkLoopEvent, gameObject);
	}
}

/*
 * Plays myClip once each time PlayS is set to 1. It then resets PlayS to 0 so the sound does not
 * repeat on the next frame.
 */
using UnityEngine;

[System.Serializable]
public class SoundS : MonoBehaviour
{
	public SoundS() {
	}
	public AudioSource myClip = default(AudioSource);
	public int PlayS = (int)(0);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (PlayS == 1)
		{
			myClip.Play();
			PlayS = 0;
		}
	}
	
	public virtual void Main()
	{
	}
	
}

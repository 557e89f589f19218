/*
 * Counts passes by casting a ray straight up from this object each frame: the first frame a hit
 * appears adds a point, plays myClip2 and shows the score in Txt1.
 */
using UnityEngine;

[System.Serializable]
public class MM : MonoBehaviour
{
	public MM() {
	}
	public int ScoreP = (int)(0);
	public GUIText Txt1 = default(GUIText);
	public GUIText Txt2 = default(GUIText);
	public RaycastHit hit = default(RaycastHit);
	public int TCount = (int)(0);
	public AudioSource myClip2 = default(AudioSource);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Physics.Raycast(transform.position, Vector3.up, out hit))
		{
			// TCount rises while the ray keeps hitting, so one obstacle overhead scores once; any
			// frame with no hit resets it to 0.
			TCount++;
			if (TCount == 1)
			{
				ScoreP++;
				myClip2.Play();
				Txt1.text = ScoreP.ToString();
			}
		}
		else
		{
			TCount = 0;
		}
	}
	
	public virtual void Main()
	{
	}
	
}

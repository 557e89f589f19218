/*
 * Once PanelActive is 1, slides this object upward at two units per second until its y reaches 0,
 * then leaves it there.
 */
using UnityEngine;

[System.Serializable]
public class GameOver2 : MonoBehaviour
{
	public GameOver2() {
	}
	public int PanelActive = (int)(0);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (PanelActive == 1)
			if (!(transform.position.y >= 0))
				transform.Translate(Vector3.up * (Time.deltaTime * 2));
	}
	
	public virtual void Main()
	{
	}
	
}

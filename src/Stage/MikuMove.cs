/*
 * Bobs this object. In xMode 0 it moves along local back until world y reaches 2, then switches to
 * xMode 1 and moves along local forward until y is at most 1.8. It then switches back to xMode 0.
 */
using UnityEngine;

[System.Serializable]
public class MikuMove : MonoBehaviour
{
	public MikuMove() {
		xRange = 2;
		showText = true;
	}
	public GameObject Miku = default(GameObject);
	public int xStart = (int)(0);
	public int xMode = (int)(0);
	public int xRange;
	public bool showText;
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (xMode == 0)
			if (!(transform.position.y >= 2))
				transform.Translate(Vector3.back * (Time.deltaTime / 3));
			else
			{
				xMode = 1;
			}
		else
			if (!(transform.position.y <= 1.8f))
				transform.Translate(Vector3.forward * (Time.deltaTime / 3));
			else
			{
				xMode = 0;
			}
	}
	
	public virtual void Main()
	{
	}
	
}

/*
 * Game-over input: with exactly one touch, a ray hit on RePlay reloads scene scent1 and a hit on
 * ExitB quits.
 */
using UnityEngine;

[System.Serializable]
public class RePlay : MonoBehaviour
{
	public RePlay() {
	}
	/// <summary>
	/// Txt1 is not read anywhere in this class.
	/// </summary>
	public GUIText Txt1 = default(GUIText);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Two or more touches at once are ignored.
		if (Input.touchCount == 1)
		{
			RaycastHit hitInfo = default(RaycastHit);
			Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
			var ray = Camera.main.ScreenPointToRay(pos);
			if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity))
			{
				if (hitInfo.transform.gameObject.name == "RePlay")
					Application.LoadLevel("scent1");
				if (hitInfo.transform.gameObject.name == "ExitB")
					Application.Quit();
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}

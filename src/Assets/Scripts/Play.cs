/*
 * Starts the round: when exactly one touch's ray hits a collider, this object is destroyed and
 * ReadyStat is set to 1 on the objects named Miku and Pipe, which starts MikuControl and
 * PipeControl.
 */
using UnityEngine;

[System.Serializable]
public class Play : MonoBehaviour
{
	public Play() {
	}
	public GameObject objectWithOtherScript = default(GameObject);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			RaycastHit hitInfo = default(RaycastHit);
			Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
			var ray = Camera.main.ScreenPointToRay(pos);
			// Any collider in the scene counts, not only the one on this object.
			if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity))
			{
				Destroy(gameObject);
				objectWithOtherScript = GameObject.Find("Miku");
				objectWithOtherScript.GetComponent<MikuControl>().ReadyStat = 1;
				objectWithOtherScript = GameObject.Find("Pipe");
				objectWithOtherScript.GetComponent<PipeControl>().ReadyStat = 1;
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}

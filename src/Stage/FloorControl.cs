/*
 * While RStat is 1, scrolls this floor left at 0.8 units per second and wraps it to x 15.5 once x
 * reaches 2.6, so the tiles loop. MikuControl sets RStat to 0 to stop it.
 */
using UnityEngine;

[System.Serializable]
public class FloorControl : MonoBehaviour
{
	/// <summary>
	/// RStat starts at 1, so the floor scrolls from the first frame, before the round starts.
	/// </summary>
	public FloorControl() => RStat = 1;
	public GameObject Floor = default(GameObject);
	public int Set = (int)(0);
	public int SetDis = (int)(0);
	public GameObject Floor2 = default(GameObject);
	public float Timer = (float)(0);
	public int RStat;
	public object Spawn_Position = default(object);
	public virtual void Spawn_Floor()
	{
	}
	
	public virtual void Start()
	{
		Floor = GameObject.Find("Floor");
		// Timer is only added to here, from Set and deltaTime, and is never read.
		Timer += Set;
	}
	
	public virtual void Update()
	{
		if (RStat == 1)
		{
			transform.Translate(Vector3.left * (Time.deltaTime * 0.8f));
			Timer += Time.deltaTime;
			if (!(transform.position.x > 2.6f))
				transform.position = new Vector3(15.5f, transform.position.y, transform.position.z);
		}
	}
	
	public virtual void Main()
	{
	}
	
}

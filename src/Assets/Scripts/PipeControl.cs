/*
 * Spawns and moves obstacles. Objects named Pipe_Clone slide left at 0.7 units per second and are
 * destroyed at x -2.5. Once ReadyStat is set, the object named Pipe clones itself at a random
 * height every three seconds.
 */
using UnityEngine;

[System.Serializable]
public class PipeControl : MonoBehaviour
{
	public PipeControl() {
	}
	public int PlayStat = (int)(0);
	public int ReadyStat = (int)(0);
	public float SpawnTime = (float)(0);
	public object Position_Ori = default(object);
	public GameObject PipeC = default(GameObject);
	public int SCount = (int)(0);
	public virtual void PCount(int vals)
	{
		SCount = vals;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// SpawnTime grows before ReadyStat is set, so the first spawn can happen on the second
		// ready frame.
		SpawnTime += Time.deltaTime;
		if (ReadyStat != 0)
		{
			if (name == "Pipe_Clone")
			{
				transform.Translate(Vector3.left * (Time.deltaTime * 0.7f));
				if (!(transform.position.x > -2.5f))
					Destroy(gameObject);
			}
			if (PlayStat == 0)
			{
				PlayStat = 1;
			}
			else if (!(SpawnTime <= 3))
			{
				SpawnTime = 0;
				if (name == "Pipe")
				{
					// Integer Random.Range leaves out 290, so y falls between -0.27 and 2.89.
					Position_Ori = new Vector3(transform.position.x, Random.Range(-27, 290) / 100f, transform.position.z);
					PipeC = GameObject.Find("Pipe");
					var go = (GameObject)Instantiate(PipeC, (Vector3)Position_Ori, Quaternion.identity);
					// Renaming the clone keeps it from spawning more pipes and makes it scroll.
					go.name = "Pipe_Clone";
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}

/*
 * Component with empty Start, Update and Main; attaching it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class Firework : MonoBehaviour
{
	public Firework() {
	}
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
	
}

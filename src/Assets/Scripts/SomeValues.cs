/*
 * Component with empty Start, Update and Main; attaching it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class SomeValues : MonoBehaviour
{
	public SomeValues() {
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

/*
 * Unity component whose Start, Update, OnGUI and Main are all empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class F0nt : MonoBehaviour
{
	public F0nt() {
	}
	public virtual void OnGUI()
	{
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

/*
 * Times 10,000 reads of transform.position, then of localPosition, and logs each elapsed time once
 * at start.
 */
using UnityEngine;
using System.Diagnostics;

public class TestTransformSpeed : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Stopwatch stopWatch = new Stopwatch();
		
		stopWatch.Start();
		for(int i=0;i<10000;i++){
			Vector3 v = transform.position;
		}
		stopWatch.Stop();
		UnityEngine.Debug.Log(stopWatch.ElapsedTicks/1e7f);
		
		// Reset clears the first count, so the second log covers only the localPosition loop.
		stopWatch.Reset();
		stopWatch.Start();
		for(int i=0;i<10000;i++){
			Vector3 v = transform.localPosition;
		}
		stopWatch.Stop();
		UnityEngine.Debug.Log(stopWatch.ElapsedTicks/1e7f);
		
	}
}

using UnityEngine;

/// <summary>
/// Drives the player: Start loads the saved best score, and once ReadyStat is set Update turns on
/// gravity, applies taps and scores when an upward ray first hits something. Any collision ends the
/// round. It destroys this object, spawns an explosion, and clears the ready flags on the pipe and
/// floor objects. It then raises both game-over panels with the score from the child's MM
/// component, and writes a new best score to save.txt.
/// </summary>
[System.Serializable]
public class MikuControl : MonoBehaviour
{
	public MikuControl() {
	}
	public GameObject objectWithOtherScript = default(GameObject);
	public int PlayStat = (int)(0);
	
	public int ReadyStat = (int)(0);
	
	public int i = (int)(0);
	public Transform barricade = default(Transform);
	public Transform Explode = default(Transform);
	public int ScoreP = (int)(0);
	public int HScore = (int)(0);
	public GUIText Txt1 = default(GUIText);
	public AudioSource myClip = default(AudioSource);
	public AudioSource myClip3 = default(AudioSource);
	public int TCount = (int)(0);
	public RaycastHit hit = default(RaycastHit);
	public int PlayS = (int)(0);
	public object Hitz = default(object);
	public virtual void PipePass()
	{
		ScoreP++;
		// PlayS is only ever incremented here and nothing in this class reads it.
		PlayS++;
		Txt1.text = ScoreP.ToString();
	}
	
	public virtual void OnCollisionStay(Collision collisionInfo)
	{
		// Destroy takes effect at the end of the frame, so the rest of this method still runs on
		// this object.
		Destroy(gameObject);
		// The child named miku gives the explosion position and holds the MM score that is read
		// below.
		barricade = transform.Find("miku");
		myClip3.Play();
		var _explode = (Transform)Instantiate(Explode, barricade.transform.position, Quaternion.identity);
		Destroy(_explode.gameObject, 1);
		objectWithOtherScript = GameObject.Find("Miku");
		objectWithOtherScript.GetComponent<MikuControl>().ReadyStat = 0;
		objectWithOtherScript = GameObject.Find("Pipe");
		objectWithOtherScript.GetComponent<PipeControl>().ReadyStat = 0;
		objectWithOtherScript = GameObject.Find("Floor");
		objectWithOtherScript.GetComponent<FloorControl>().RStat = 0;
		// Every object tagged Pipe is stopped, including the clones. The single object found by
		// name is not the only one stopped.
		GameObject[] go = GameObject.FindGameObjectsWithTag("Pipe");
		for (i = 0; i < go.Length; i++)
		{
			go[i].GetComponent<PipeControl>().ReadyStat = 0;
		}
		go = GameObject.FindGameObjectsWithTag("Floor");
		for (i = 0; i < go.Length; i++)
		{
			go[i].GetComponent<FloorControl>().RStat = 0;
		}
		objectWithOtherScript = GameObject.Find("GameOver2");
		objectWithOtherScript.GetComponent<GameOver2>().PanelActive = 1;
		objectWithOtherScript = GameObject.Find("GameOver");
		objectWithOtherScript.GetComponent<GameOverPanel>().PanelActive = 1;
		objectWithOtherScript.GetComponent<GameOverPanel>().ScoreP = barricade.GetComponent<MM>().ScoreP;
		// The panel gets HScore before it may be raised below, so it shows the best score from
		// before this round.
		objectWithOtherScript.GetComponent<GameOverPanel>().HiScoreP = HScore;
		if (HScore < barricade.GetComponent<MM>().ScoreP)
		{
			HScore = barricade.GetComponent<MM>().ScoreP;
			// Overwrites save.txt with only the new best score, which Start reads back.
			var sw = new System.IO.StreamWriter(Application.persistentDataPath + "/save.txt");
			sw.Write(HScore.ToString());
			sw.Flush();
			sw.Close();
		}
	}
	
	public virtual void Start()
	{
		string path = Application.persistentDataPath + "/save.txt";
		if (System.IO.File.Exists(path))
		{
			var sr = System.IO.File.OpenText(path);
			string text = string.Empty;
			// Every line is parsed and the last one wins; a line that is not an integer makes
			// Int32.Parse throw.
			while ((text = sr.ReadLine()) != null)
			{
				HScore = System.Int32.Parse(text);
			}
			sr.Close();
		}
		Txt1.text = "Hi Score : " + HScore.ToString();
	}
	
	public virtual void Update()
	{
		// The first ready frame only turns gravity on; taps and scoring start on the next frame.
		if (ReadyStat != 0)
			if (PlayStat == 0)
			{
				rigidbody.useGravity = true;
				PlayStat = 1;
			}
			else
			{
				if (Input.GetMouseButtonDown(0))
					if (!(transform.position.y >= -0.8f))
					{
						rigidbody.AddRelativeForce(Vector3.up * 130);
						myClip.Play();
					}
				if (Physics.Raycast(transform.position, Vector3.up, out hit))
				{
					// TCount counts consecutive frames with a hit, so PipePass runs once per
					// obstacle, and a miss resets it.
					TCount++;
					if (TCount == 1)
						PipePass();
				}
				else
				{
					TCount = 0;
				}
			}
	}
	
	public virtual void Main()
	{
	}
	
}

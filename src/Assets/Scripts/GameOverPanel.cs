/*
 * Once PanelActive is 1, slides the game-over panel up at one unit per second; after its y reaches
 * 0, it writes ScoreP and HiScoreP into the two texts on every frame.
 */
using UnityEngine;

[System.Serializable]
public class GameOverPanel : MonoBehaviour
{
	public GameOverPanel() {
	}
	/// <summary>
	/// MikuControl sets this to 1, along with ScoreP and HiScoreP, when the player collides.
	/// </summary>
	public int PanelActive = (int)(0);
	public int ScoreP = (int)(0);
	public int HiScoreP = (int)(0);
	public GUIText Txt1 = default(GUIText);
	public GUIText Txt2 = default(GUIText);
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (PanelActive == 1)
			if (!(transform.position.y >= 0))
				transform.Translate(Vector3.up * Time.deltaTime);
			else
			{
				Txt1.text = "Score : " + ScoreP.ToString();
				Txt2.text = "Hi Scr : " + HiScoreP.ToString();
			}
	}
	
	public virtual void Main()
	{
	}
	
}

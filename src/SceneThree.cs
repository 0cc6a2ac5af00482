/*
 * Picks up seven fill objects with a spoon, one at a time, drops each into Plate_Shaper, then
 * plays a closing animation. GameManager.Instance.CurrentBall is the shared state that drives both
 * switches. SpoonInShaper moves the spoon to the fill that CurrentBall selects, parents the fill
 * to the spoon and adds a Drag component. ChoclateInPlateCalling then runs ChoclateInPlate, which
 * parents the fill to Plate_Shaper, sets the next CurrentBall and restarts SpoonInShaper.
 * CurrentBall runs 1, 2, 3, 4, 7, 5, 6 and then 8, where SpoonInShaper gathers the fills under
 * Plate and ends the scene.
 */
using UnityEngine;
using System.Collections;

public class SceneThree : MonoBehaviour 
{
	/// <summary>
	/// Shows the Indicator at full scale and starts its DOTween path. The spoon loop is started
	/// only here; after that, ChoclateInPlate restarts each round.
	/// </summary>
	void Start () 
	{
		GameObject.Find ("Indicator").transform.localScale = Vector3.one;
		GameObject.Find ("Indicator").GetComponent<DG.Tweening.DOTweenPath> ().DOPlay ();

		StartCoroutine (SpoonInShaper ());
	}

	/// <summary>
	/// In cases 1 to 7 the spoon moves in world space and tilts to 20 degrees over 0.5 s. The 0.5 s
	/// wait lets both tweens end before the fill is parented. The spoon is then tilted back and
	/// moved to a rest point. Case 8 runs the ending. Any value outside 1 to 8 only plays the
	/// sound.
	/// </summary>
	IEnumerator SpoonInShaper()
	{
		// This sound also plays on entry to the ending case 8.
		GameObject.Find ("pickUp_S").GetComponent<AudioSource> ().Play ();

		switch (GameManager.Instance.CurrentBall) 
		{
		case 1:
			// With the spoon at 8 and the fill at 9, the fill draws over the spoon while carried.
			// ChoclateInPlate later sets the fill to 7, below the spoon.
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill1").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.5651947f,"y",-1.280191f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			// Once parented, the fill follows the spoon. The local position then sets its offset
			// inside the spoon, and each case uses its own numbers.
			GameObject.Find ("fill1").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill1").transform.localPosition = new Vector2 (-0.77426f, 0.0183692f);
			// Makes the spoon draggable while it holds this fill.
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			// The tilt back to 0 and the move to the rest point both take 0.5 s.
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.600162f,"y",-1.594f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 2:
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill2").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.3964f,"y",-1.332642f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill2").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill2").transform.localPosition = new Vector2 (-0.77026f, 0.0354546f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.4663341f,"y",-1.507478f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 3:
			
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill3").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.9034269f,"y",0.650782f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill3").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill3").transform.localPosition = new Vector2 (-0.8301f, 0.06043f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.9383f,"y",-0.930519f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 4:
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill4").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.41388f,"y",-0.42349f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill4").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill4").transform.localPosition = new Vector2 (-0.7582f, 0.05735f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 0.5013046f,"y",-0.10879f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 5:
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill5").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.5302274f,"y",-0.1437574f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill5").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill5").transform.localPosition = new Vector2 (-0.8742296f, 0.058586f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.61764f,"y",-0.4409786f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 6:
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill6").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -1.142153f,"y",-0.7207162f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill6").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill6").transform.localPosition = new Vector2 (-0.806585f, 0.09898f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -1.17712f,"y",-1.000453f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 7:
			GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SortingOrder = 8;
			GameObject.Find ("fill7").GetComponent<tk2dSprite> ().SortingOrder = 9;
			
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.1106209f,"y",-0.7556834f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find ("fill7").transform.parent = GameObject.Find ("Spoon").transform;
			GameObject.Find ("fill7").transform.localPosition = new Vector2 (-0.806585f, 0.09898f);
			GameObject.Find ("Spoon").AddComponent<Drag> ();
			iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", -0.0931374f,"y",-1.017937f, "time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		case 8:
			// At this point fills 1 to 7 are children of Plate_Shaper. The wait lets the spoon's
			// tilt back from ChoclateInPlate finish before the spoon is destroyed.
			yield return new WaitForSeconds (0.5f);
			// The bound of 8 covers fill1 to fill7. Assigning transform.parent keeps world
			// positions. Under Plate, the fills stay in place when Plate_Shaper slides away, and
			// they grow with Plate when it is scaled to 1.5.
			for(int i=1;i<8;i++)
			{
				GameObject.Find ("fill" + i).transform.parent = GameObject.Find ("Plate").transform;
			}
			Destroy (GameObject.Find ("Spoon"));
			yield return new WaitForSeconds(0.5f);
			// With islocal, x -6 is in the parent's space. Each 0.5 s wait lets one tween end
			// before the next one starts.
			iTween.MoveTo (GameObject.Find ("Plate_Shaper"), iTween.Hash ("x", -6f,"y",0.2685731f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo (GameObject.Find ("Plate"), iTween.Hash ("x", -0.238441f,"y",-1.77242f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo (GameObject.Find ("Plate"), iTween.Hash ("x", 1.5f,"y",1.5f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			// Plays the particles and their sound, then moves NextBtn to (0, -4.4).
			GameObject.Find ("Done_Particle").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 0f,"y",-4.4f,"time", 0.5f,"easetype",iTween.EaseType.linear));
			break;
		}
	}
	
	/// <summary>
	/// Starts a drop by tilting the spoon to 20 degrees over 0.5 s. ChoclateInPlate's first 0.5 s
	/// wait matches that tilt.
	/// </summary>
	public void ChoclateInPlateCalling()
	{
		iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine (ChoclateInPlate ());
	}
	
	int BallInPlate = 0;
	/// <summary>
	/// Each case parents the fill to Plate_Shaper, tweens it to its slot in local coordinates, sets
	/// its scale to 0.6 and sorts it at 7. Each case also sets the next CurrentBall: 1 to 2, 2 to
	/// 3, 3 to 4, 4 to 7, 7 to 5, 5 to 6 and 6 to 8. The value 8 sends SpoonInShaper to its ending.
	/// </summary>
	IEnumerator ChoclateInPlate()
	{
		switch(GameManager.Instance.CurrentBall)
		{
		case 1:
			yield return new WaitForSeconds(0.5f);
			
			// The parent is set before the move because islocal reads the target in Plate_Shaper's
			// space. So (2.16415, -3.4317) is relative to the shaper.
			GameObject.Find("fill1").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill1"), iTween.Hash ("x", 2.16415f , "y", -3.4317f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			// The scale is set at once rather than tweened, while the move above is still running.
			GameObject.Find("fill1").transform.localScale = new Vector2(0.6f,0.6f);
			
			// The restart of SpoonInShaper at the end of this method reads this value to choose
			// the next fill.
			GameManager.Instance.CurrentBall = 2;
			GameObject.Find ("fill1").GetComponent<tk2dSprite> ().SortingOrder = 7;
			BallInPlate = BallInPlate + 1;
			break;
		case 2:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill2").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill2"), iTween.Hash ("x", 1.50534f , "y", -3.535f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill2").transform.localScale = new Vector2(0.6f,0.6f);
			
			GameManager.Instance.CurrentBall = 3;
			GameObject.Find ("fill2").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		case 3:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill3").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill3"), iTween.Hash ("x", 1.92037f , "y", -3.7856f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill3").transform.localScale = new Vector2(0.6f,0.6f);
			
			GameManager.Instance.CurrentBall = 4;
			GameObject.Find ("fill3").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		case 4:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill4").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill4"), iTween.Hash ("x", 2.47182f , "y", -3.7895f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill4").transform.localScale = new Vector2(0.6f,0.6f);
			
			// Jumps from 4 to 7. Case 7 then sets 5, and case 6 sets 8 to close the sequence.
			GameManager.Instance.CurrentBall = 7;
			GameObject.Find ("fill4").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		case 5:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill5").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill5"), iTween.Hash ("x", 2.7998f , "y", -3.4876f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill5").transform.localScale = new Vector2(0.6f,0.6f);
			
			GameManager.Instance.CurrentBall = 6;
			GameObject.Find ("fill5").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		case 6:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill6").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill6"), iTween.Hash ("x", 1.76382f , "y", -3.1531f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill6").transform.localScale = new Vector2(0.6f,0.6f);
			
			GameManager.Instance.CurrentBall = 8;
			GameObject.Find ("fill6").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		case 7:
			yield return new WaitForSeconds(0.5f);
			
			GameObject.Find("fill7").transform.parent = GameObject.Find ("Plate_Shaper").transform;
			iTween.MoveTo (GameObject.Find ("fill7"), iTween.Hash ("x", 2.48831f , "y", -3.1352f,"islocal", true,"time", 0.5f,"easetype",iTween.EaseType.linear));
			GameObject.Find("fill7").transform.localScale = new Vector2(0.6f,0.6f);
			
			GameManager.Instance.CurrentBall = 5;
			GameObject.Find ("fill7").GetComponent<tk2dSprite> ().SortingOrder = 7;
			break;
		}
		
		// Runs even when no case matched. After 0.5 s the spoon tilts back and SpoonInShaper
		// starts again. For example, after fill6 it reads 8 and plays the ending.
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine(SpoonInShaper());
	}
	
	void Update ()
	{
		// While Escape is held, loads the scene one index before the current one in build order.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (Application.loadedLevel-1);
		}
	}
	
	/// <summary>
	/// Plays the click and waits 0.5 s so the sound starts before Scene4 replaces the scene. The
	/// ShowChartbost call still runs after LoadLevel in the same step.
	/// </summary>
	IEnumerator NextButton()
	{
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("Scene4");
		AdsHandler.Instance.ShowChartbost ();
	}
}

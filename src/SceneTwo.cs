/*
 * Fills seven fill objects in Plate_Shaper, one per round, then closes the shaper. Start resets
 * shared GameManager values and runs Filling_Choclate. Filling_Choclate moves the spoon, shrinks
 * Mixture by the choclates_FillUp counter and leads to Attach_Drag, which makes the spoon
 * draggable. FillingInShaperCalling then runs FillingInShaper, which grows the matching fill and
 * advances the counter. When the counter reaches 8, FillingInShaper runs Closing_plate; before
 * that it loops back to Filling_Choclate.
 */
using UnityEngine;
using System.Collections;

public class SceneTwo : MonoBehaviour 
{
	/// <summary>
	/// Resets the GameManager values shared across scenes; CurrentBall = 1 is what SceneThree's
	/// loop starts from. Then slides Plate_Shaper in, and Plate_Back after a 1 s delay.
	/// </summary>
	void Start () 
	{
		GameManager.Instance.choclates_FillUp = 1;
		GameManager.Instance.CurrentBall = 1;
		GameManager.Instance.Current_Cake_Piece = 0;
		GameManager.Instance.CurrentStick = 1;
		
		GameManager.Instance.Scale_Cake1 = false;
		GameManager.Instance.TimeStart = false;
		GameManager.Instance.ChocFreezerIn = false;
		GameManager.Instance.ChocFreezerIn = false;
		
		iTween.MoveTo (GameObject.Find ("Plate_Shaper"), iTween.Hash ("x", -0.819582f, "y", -0.711613f,  "time", 0.5f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("Plate_Back"), iTween.Hash ("x", 1.690241f, "y", -3.734465f, "delay", 1f,"time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		
		StartCoroutine (Filling_Choclate ());
	}
	
	/// <summary>
	/// Stays false until the first round's 2 s wait is done, so later rounds skip that wait.
	/// </summary>
	bool InStart;
	
	/// <summary>
	/// The first 2 s wait covers the tweens from Start, which end by 1 + 0.5 = 1.5 s. The 1 s wait
	/// between spoon moves matches iTween's default length, since no time is given.
	/// </summary>
	IEnumerator Filling_Choclate()
	{
		if(!InStart)
		{
		yield return new WaitForSeconds(2f);
			InStart = true;
		}
		
		iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 2.294384f, "y", -3.649718f,"OnComplete", "Calling_Crush", "OnCompleteTarget", gameObject));
		yield return new WaitForSeconds(1f);
		iTween.MoveTo (GameObject.Find ("Spoon"), iTween.Hash ("x", 2.294384f, "y", -3.355813f,"OnComplete", "Calling_Crush", "OnCompleteTarget", gameObject));
		GameObject.Find ("Spoon_Fill").transform.localScale = Vector3.one;
		
		// Mixture shrinks more each round: round 1 to 0.98, round 3 to 0.9, round 7 to 0.78.
		switch (GameManager.Instance.choclates_FillUp) 
		{
		case 1:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.98f, 0.98f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 2:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.95f, 0.95f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 3:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 4:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.88f, 0.88f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 5:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.84f, 0.84f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 6:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.8f, 0.8f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		case 7:
			iTween.ScaleTo (GameObject.Find ("Mixture"), iTween.Hash ("scale", new Vector3 (0.78f, 0.78f, 1f), "time", 0.1f, "easetype", iTween.EaseType.linear,"OnComplete", "Attach_Drag", "OnCompleteTarget", gameObject));
			break;
		}

		GameObject.Find ("Indicator").transform.localScale = Vector3.one;
		GameObject.Find ("Indicator").GetComponent<DG.Tweening.DOTweenPath> ().DOPlay ();
	}
	
	/// <summary>
	/// By the end of the 1 s wait, the spoon's 1 s lift, which started 0.1 s before this, has
	/// finished.
	/// </summary>
	IEnumerator Attach_Drag()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find ("Spoon").AddComponent<Drag> ();
	}
	
	/// <summary>
	/// Tilts the spoon to 25 degrees and starts FillingInShaper, which waits 0.5 s before the sound
	/// and growth.
	/// </summary>
	public void FillingInShaperCalling()
	{
		iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 25f, "OnComplete", "Calling_Crush", "OnCompleteTarget", gameObject));
		StartCoroutine(FillingInShaper());
	}

	/// <summary>
	/// The fill chosen by choclates_FillUp grows over 1 s while Spoon_Fill shrinks to zero. After
	/// fill7 the counter is 8, so Closing_plate runs; any lower value starts the next round.
	/// </summary>
	IEnumerator FillingInShaper()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Flour_S").GetComponent<AudioSource> ().Play ();
		switch (GameManager.Instance.choclates_FillUp) 
		{
		case 1:
			iTween.ScaleTo (GameObject.Find ("fill1"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 2;
			break;
		case 2:
			iTween.ScaleTo (GameObject.Find ("fill2"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 3;
			break;
		case 3:
			iTween.ScaleTo (GameObject.Find ("fill3"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 4;
			break;
		case 4:
			iTween.ScaleTo (GameObject.Find ("fill4"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 5;
			break;
		case 5:
			iTween.ScaleTo (GameObject.Find ("fill5"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 6;
			break;
		case 6:
			iTween.ScaleTo (GameObject.Find ("fill6"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 7;
			break;
		case 7:
			iTween.ScaleTo (GameObject.Find ("fill7"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.choclates_FillUp = 8;
			break;
		}
		iTween.ScaleTo(GameObject.Find("Spoon_Fill"),iTween.Hash("scale",new Vector3(0f,0f,1f),"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// Stopping after the 1 s wait makes the sound last as long as the two scale tweens.
		GameObject.Find ("Flour_S").GetComponent<AudioSource> ().Stop ();
		
		iTween.RotateTo (GameObject.Find ("Spoon"), iTween.Hash ("z", 0f, "OnComplete", "Calling_Crush", "OnCompleteTarget", gameObject));
		yield return new WaitForSeconds(0.5f);
		if (GameManager.Instance.choclates_FillUp == 8) 
		{
			StartCoroutine (Closing_plate ());
		}
		
		else 
		{
			StartCoroutine (Filling_Choclate ());
		}
	}
	
	/// <summary>
	/// Slides Plate_Back away, removes the spoon, switches Plate_Shaper to shaper_Close at sorting
	/// order 16 and moves it into place. Then plays the particles and sound, and moves NextBtn to
	/// (0, -4.4) after 0.5 s.
	/// </summary>
	IEnumerator Closing_plate()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo (GameObject.Find ("Plate_Back"), iTween.Hash("x",5.8f, "y", -3.355813f ,"time", 0.5f,"delay",0.2f, "easetype", iTween.EaseType.linear));
		Destroy (GameObject.Find ("Spoon"));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Plate_Shaper").GetComponent<tk2dSprite>().SetSprite("shaper_Close");
		GameObject.Find("Plate_Shaper").GetComponent<tk2dSprite>().SortingOrder = 16;
		
		iTween.MoveTo (GameObject.Find ("Plate_Shaper"), iTween.Hash ("x", 0.1063027f, "y", 0.366114f,"time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
		GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x",0f,"y",-4.4f,"delay",0.5f,"time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	
	void Update ()
	{
		// While Escape is held, loads the previous build index.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel (Application.loadedLevel-1);
		}
	}
	
	/// <summary>
	/// Waits 0.5 s after the click so the sound starts before Scene3 loads.
	/// </summary>
	IEnumerator NextButton()
	{
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("Scene3");
	}
}

/*
 * Closes the run with an eating scene: Start strips dragging from the sprinkle and candy
 * decorations, attaches FinalScene and EatScript, and zeroes the shared eat counter that Update
 * then watches to bring in the button bar. The button coroutines wait half a second before loading
 * another scene or opening an external page, and most play a click first.
 */
using UnityEngine;
using System.Collections;

public class SceneNine : MonoBehaviour {
	
    bool ButtonsIn;
	// Use this for initialization
	void Start () 
    {
        // Only components are destroyed, so childCount stays fixed while the loop walks the
        // children.
        for (int i = 0; i < GameObject.Find("Sprinkle").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Sprinkle").transform.GetChild(i).GetComponent<Drag1>());
            Destroy(GameObject.Find("Sprinkle").transform.GetChild(i).GetComponent<BoxCollider>());
        }

        for (int i = 0; i < GameObject.Find("Candy").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Candy").transform.GetChild(i).GetComponent<Drag1>());
            Destroy(GameObject.Find("Candy").transform.GetChild(i).GetComponent<BoxCollider>());
        }

        GameObject.Find("Scene_9").AddComponent<FinalScene>();

        GameObject.Find("Bg").AddComponent<EatScript>();

        // Starts from zero so the check in Update sees only eats made in this scene.
        GameManager.Instance.EatCount = 0;
	}
    
    #region Next Button
    IEnumerator Eat_Button()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene7");
    }
    #endregion

    #region ReplayButton
    IEnumerator Replay_Button()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene1");
        Destroy(GameObject.Find("ChoclatePop"));
    }
    #endregion

    #region Home Button
    IEnumerator Home_Btn()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("MainMenu");
        Destroy(GameObject.Find("ChoclatePop"));
    }
    #endregion

    #region RateButton
    IEnumerator Rate_Button()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorrivex.chocolate.cake.pops.fun.free.cooking.games");
    }
    #endregion

	// Update is called once per frame
	void Update () 
    {
        // Five eats bring the buttons in, once.
        if (GameManager.Instance.EatCount == 5 && !ButtonsIn)
        {
            // Set first so later frames still at five do not restart the tween; being an equality
            // test, it fires only while the count is exactly five.
            ButtonsIn = true;
            iTween.MoveTo(GameObject.Find("Buttons"), iTween.Hash("x", 0.07f, "y", -3.88f, "easetype", iTween.EaseType.easeInBack, "delay", 0.3f));
        }
	}
}

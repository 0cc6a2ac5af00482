/*
 * Resets the shared GameManager progress fields whenever the menu starts and switches which of two
 * background tracks is playing. It also has coroutines that play a click sound, wait half a
 * second, then load the first scene or open an external page.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
    void Start()
    {
        GameManager.Instance.choclates_FillUp = 1;
        GameManager.Instance.CurrentBall = 1;
        GameManager.Instance.Current_Cake_Piece = 0;
        GameManager.Instance.CurrentStick = 1;
        GameManager.Instance.Scale_Cake1 = false;
        GameManager.Instance.TimeStart = false;
        GameManager.Instance.ChocFreezerIn = false;
        GameManager.Instance.ChocFreezerIn = false;
        // If Bg_Sound1 is silent it starts and Bg_Sound2 stops; otherwise Bg_Sound2 takes over, so
        // the two tracks swap on each call.
        if (GameObject.Find("Bg_Sound1").GetComponent<AudioSource>().isPlaying == false)
        {
            GameObject.Find("Bg_Sound1").GetComponent<AudioSource>().Play();
            GameObject.Find("Bg_Sound2").GetComponent<AudioSource>().Stop();
        }
        else
        {
            GameObject.Find("Bg_Sound2").GetComponent<AudioSource>().Play();
            GameObject.Find("Bg_Sound1").GetComponent<AudioSource>().Stop();
        }
        AdsHandler.Instance.ShowChartbost();
    }
    IEnumerator PlayBtn()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        // The half-second wait lets the click sound be heard before the scene is replaced.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene1");
    }
    IEnumerator MoreGamesBtn()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
	IEnumerator PolicyBtn()
	{
		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.OpenURL ("https://studio.example/privacy-policy.html");
	}
    // Update is called once per frame
	void Update () {
    
	}
}

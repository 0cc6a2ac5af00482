/*
 * Runs the dipping step: the chocolate pop is made draggable and a looping indicator shows where
 * to take it, then DippingPopCalling plays a dip animation that ends with the done effect and the
 * next button, which loads Scene8 and asks for an interstitial ad.
 */
using UnityEngine;
using System.Collections;

public class SceneSeven : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("ChoclatePop").AddComponent<Drag>();

        // A zero-time scale after a 0.5 s delay makes the indicator appear at once, in step with
        // the looping move that starts after the same delay.
        iTween.ScaleTo(GameObject.Find("Indicator"), iTween.Hash("x", 1f, "y", 1f, "time", 0f, "delay", .5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", .8024576f, "y", -3.416178f, "time", .5f, "delay", .5f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

    }

    #region DippingPopCalling
    /// <summary>
    /// Public wrapper so the dip can be triggered by a plain method call; the iterator body below
    /// runs only when started as a coroutine.
    /// </summary>
    public void DippingPopCalling()
    {
        StartCoroutine(DippingPopIntoBowl());
    }

    IEnumerator DippingPopIntoBowl()
    {
        GameObject.Find("Dip_S").GetComponent<AudioSource>().Play();

        // Bobs the pop between local y -4.35 and -4 three times, each 0.2 s move spaced 0.5 s
        // apart.
        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -4.350000f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -4f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -4.350000f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -4f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.5f);

        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -4.350000f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.5f);

        // Swaps to the dipped sprite, flips it to -180 degrees instantly and lifts it to y -3.205,
        // then turns it back upright over 1 s.
        GameObject.Find("ChoclatePop").GetComponent<tk2dSprite>().SetSprite("after dip");

        iTween.RotateTo(GameObject.Find("ChoclatePop"), iTween.Hash("z", -180f, "time", 0f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -.3524403f, "y", -3.205275f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.100f);

        iTween.RotateTo(GameObject.Find("ChoclatePop"), iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));

        GameObject.Find("Dip_S").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 0f, "y", -4.4f, "delay", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }



    #endregion


    void Update()
    {
    }

    #region NextButton
    IEnumerator NextButton()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene8");
        AdsHandler.Instance.ShowIntestitial();
    }
    #endregion
}

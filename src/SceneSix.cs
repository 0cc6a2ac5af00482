/*
 * Runs a pouring and stirring step: chocolate is tipped from a plate into a bowl and stirred with
 * a spoon. Start resets the shared GameManager state and shows a looping indicator; Rotate_Plate
 * tilts the plate, and its completion starts ParticlePlay, which pours, clears the plate away and
 * brings in a draggable spoon. Mixing plays or resumes the bowl's stirring animation, and its
 * completion handler removes the spoon and indicator and reveals the next button, which loads
 * Scene7.
 */
using UnityEngine;
using System.Collections;

public class SceneSix : MonoBehaviour
{
    void Start()
    {
        // Same reset as SceneOne, so this scene also starts with fresh counters whatever ran
        // before.
        GameManager.Instance.choclates_FillUp = 1;
        GameManager.Instance.CurrentBall = 1;
        GameManager.Instance.Current_Cake_Piece = 0;
        GameManager.Instance.CurrentStick = 1;
        GameManager.Instance.Scale_Cake1 = false;
        GameManager.Instance.TimeStart = false;
        GameManager.Instance.ChocFreezerIn = false;
        GameManager.Instance.ChocFreezerIn = false;

        iTween.ScaleTo(GameObject.Find("Indicator"), iTween.Hash("x", 1f, "y", 1f, "time", 0f, "delay", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", 0.700719f, "y", -3.11096f, "time", .5f, "delay", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));       
    }

    void Update()
    {

    }

    public void Rotate_Plate()
    {
        // Tilts the plate 20 degrees; iTween then calls ParticlePlay by name on this object.
        iTween.RotateTo(GameObject.Find("Plate"), iTween.Hash("z", 20f, "time", 0.5f, "easetype", iTween.EaseType.linear, "OnComplete", "ParticlePlay", "OnCompleteTarget", this.gameObject));
    }

    IEnumerator ParticlePlay()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("choclateParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("DropObject_S").GetComponent<AudioSource>().Play();
        // Both 2 s linear tweens run together, so the plate's chocolate shrinks to 0 as the bowl's
        // grows to 1, and the pour effects stop once the 2 s wait ends.
        iTween.ScaleTo(GameObject.Find("choclate_inPlate"), iTween.Hash("scale", new Vector3(0f, 0f, 1f), "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("choclateInBowl"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        GameObject.Find("choclateParticle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("DropObject_S").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(GameObject.Find("Plate"), iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "OnComplete", "DisplayTime", "OnCompleteTarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("Plate"), iTween.Hash("x", -6.157869f, "y", -0.78624f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("spoon"), iTween.Hash("x", .2885709f, "y", 1.023075f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("spoon").AddComponent<Drag>();

        yield return new WaitForSeconds(0.5f);
        // The indicator reappears 1.5 s after the plate leaves: 0.5 s of wait plus the 1 s tween
        // delay.
        iTween.ScaleTo(GameObject.Find("Indicator"), iTween.Hash("x", 1f, "y", 1f, "time", 0f, "delay", 1f, "easetype", iTween.EaseType.linear));
    }

    void MixingCmplt_Func(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
        Destroy(GameObject.Find("spoon"));
        Destroy(GameObject.Find("Indicator"));
        GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 0f, "y", -4.4f,"delay", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }

    public void Mixing()
    {
        // Assigning the handler replaces any earlier one, so calling Mixing repeatedly leaves one
        // callback; a paused stir resumes where it stopped instead of restarting.
        GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MixingCmplt_Func;

        if (GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Paused)
        {
            GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Resume();
        }
        else
        {
            GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Play();
        }
    }

    #region NextButton
    IEnumerator NextButton()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene7");
    }
    #endregion
}

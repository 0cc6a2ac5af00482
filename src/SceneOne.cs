/*
 * Runs a crushing and mixing step: cake pieces are crushed one at a time into a mixture, cream is
 * poured in from a bowl, and a blender animation mixes it. Start resets the shared GameManager
 * state and starts a chain of tweens whose completion callbacks name the next method to run.
 * Update shrinks the current piece while GameManager.Instance.Scale_Cake1 is set, moves to the
 * next piece, and after the fourth starts the cream coroutine. Rotate_CreamBowl and Mixing1 are
 * public entry points, and the mixing animation's completion handler reveals the next button.
 */
using UnityEngine;
using System.Collections;

public class SceneOne : MonoBehaviour
{
    void Start()
    {
        // Resets the shared singleton so values left from an earlier pass through the scenes do
        // not carry into this one.
        GameManager.Instance.choclates_FillUp = 1;
        GameManager.Instance.CurrentBall = 1;
        GameManager.Instance.Current_Cake_Piece = 0;
        GameManager.Instance.CurrentStick = 1;
        GameManager.Instance.Scale_Cake1 = false;
        GameManager.Instance.TimeStart = false;
        GameManager.Instance.ChocFreezerIn = false;
        GameManager.Instance.ChocFreezerIn = false;

        // When the cake arrives, iTween calls Calling_Crush by name on this object to bring in the
        // bowl and crusher.
        iTween.MoveTo(GameObject.Find("Cake"), iTween.Hash("x", -0.08158f, "y", 2.440659f, "OnComplete", "Calling_Crush", "OnCompleteTarget", this.gameObject));

        // Only the first piece can be dragged now; Update hands Drag to each later piece once the
        // one before is used up.
        GameObject.Find("Cake_P1").AddComponent<Drag>();
        GameManager.Instance.Current_Cake_Piece = 1;
    }

    #region Calling_Crush
    IEnumerator Calling_Crush()
    {
        iTween.MoveTo(GameObject.Find("Bowl_Front"), iTween.Hash("x", -0.038615f, "y", -2.509991f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.4f);

        iTween.MoveTo(GameObject.Find("Crusher"), iTween.Hash("x", -0.265389f, "y", -0.889859f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Indicator").transform.localScale = Vector3.one;
        GameObject.Find("Indicator").GetComponent<DG.Tweening.DOTweenPath>().DOPlay();
    }
    #endregion

    #region Update
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }

        if (GameManager.Instance.Scale_Cake1)
        {
            // Shrinks the current piece by 0.002 per axis each frame, so the speed follows frame
            // rate; a piece at scale 1 reaches the 0.3 cutoff after (1 - 0.3) / 0.002 = 350
            // frames.
            GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).transform.localScale = new Vector2(GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).transform.localScale.x - 0.002f,
                                             GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).transform.localScale.y - 0.002f);
            // Mixture size tracks the piece being crushed: pieces 1 to 4 target 0.2 + 0.2 × piece,
            // giving 0.4, 0.6, 0.8 and 1, so the mixture is full during the fourth.
            switch (GameManager.Instance.Current_Cake_Piece)
            {
                case 1:
                    iTween.ScaleTo(GameObject.Find("Cake_Mixture"), iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.2f));
                    break;
                case 2:
                    iTween.ScaleTo(GameObject.Find("Cake_Mixture"), iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.2f));
                    break;
                case 3:
                    iTween.ScaleTo(GameObject.Find("Cake_Mixture"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.2f));
                    break;
                case 4:
                    iTween.ScaleTo(GameObject.Find("Cake_Mixture"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 2f, "easetype", iTween.EaseType.easeOutBack, "delay", 0.2f));
                    break;
            }

            // Either axis reaching 0.3 finishes the piece: crushing stops, the piece and its
            // effects go, and the counter moves on.
            if (GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).transform.localScale.x <= 0.3 || GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).transform.localScale.y <= 0.3)
            {
                GameManager.Instance.Scale_Cake1 = false;
                Destroy(GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece));
                GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("crush_S").GetComponent<AudioSource>().Stop();
                ++GameManager.Instance.Current_Cake_Piece;
                // Pieces run Cake_P1 to Cake_P4, so at 5 none is left to make draggable and the
                // cream stage below takes over.
                if (GameManager.Instance.Current_Cake_Piece < 5)
                {
                    GameObject.Find("Cake_P" + GameManager.Instance.Current_Cake_Piece).AddComponent<Drag>();
                }
            }
        }
        else
        {
            GameManager.Instance.Scale_Cake1 = false;
        }

        if (GameManager.Instance.Current_Cake_Piece == 5)
        {
            StartCoroutine(Calling_Cream());
            // Moving straight to 6 stops Calling_Cream from starting again on the next frame.
            GameManager.Instance.Current_Cake_Piece = 6;
        }
    }
    #endregion
    
    #region Calling_Cream
    /// <summary>
    /// Removes the cake, sends the crusher off to the left, brings the cream bowl in and makes it
    /// draggable, then shows the looping Indicator2 hint; the waits let each 0.5 s move finish
    /// before the next step.
    /// </summary>
    IEnumerator Calling_Cream()
    {
        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.5f);
        Destroy(GameObject.Find("Cake"));

        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("Crusher"), iTween.Hash("x", -5.576066f, "y", 2.56263f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", -0.005272f, "y", 2.56263f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Bowl").AddComponent<Drag>();
        iTween.MoveTo(GameObject.Find("Indicator2"), iTween.Hash("x", .585502f, "y", -2.990652f, "time", .5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

        GameObject.Find("Indicator2").transform.localScale = Vector3.one;
    }
    #endregion

    /// <summary>
    /// Tilts the bowl to 50 degrees; iTween then calls Cream_ParticlePlay by name to start pouring.
    /// </summary>
    public void Rotate_CreamBowl()
    {
        iTween.RotateTo(GameObject.Find("Bowl"), iTween.Hash("z", 50f, "time", 0.5f, "easetype", iTween.EaseType.linear, "OnComplete", "Cream_ParticlePlay", "OnCompleteTarget", this.gameObject));
    }

    #region Cream_ParticlePlay
    /// <summary>
    /// Pours in five half-second steps: Bowl_Cream drops by 0.2 and Cream_Mixture rises by 0.2 each
    /// time, so the pair always sums to 1, from 0.8 and 0.2 down to 0 and 1.
    /// </summary>
    IEnumerator Cream_ParticlePlay()
    {
        GameObject.Find("Cream_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pouring_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(GameObject.Find("Bowl_Cream"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Cream_Mixture"), iTween.Hash("scale", new Vector3(0.2f, 0.2f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(GameObject.Find("Bowl_Cream"), iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Cream_Mixture"), iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(GameObject.Find("Bowl_Cream"), iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Cream_Mixture"), iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(GameObject.Find("Bowl_Cream"), iTween.Hash("scale", new Vector3(0.2f, 0.2f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Cream_Mixture"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(GameObject.Find("Bowl_Cream"), iTween.Hash("scale", new Vector3(0f, 0f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Cream_Mixture"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 1f, "easetype", iTween.EaseType.linear));

        GameObject.Find("Cream_Particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("pouring_S").GetComponent<AudioSource>().Stop();

        yield return new WaitForSeconds(1f);

        // After a second the bowl is levelled, moved out to x = -6, and the blender brought in and
        // made draggable.
        iTween.RotateTo(GameObject.Find("Bowl"), iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(GameObject.Find("Bowl"), iTween.Hash("x", -6f, "y", 2.56263f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("Blender"), iTween.Hash("x", 0.3615608f, "y", 2.093634f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GameObject.Find("Blender").AddComponent<Drag>();
    }
    #endregion
    /// <summary>
    /// Handler for the end of Mixture_Layer's clip, set in Mixing1: stops the blender's particles
    /// and sound, removes it, plays the done effect and slides NextBtn up to y = -4.4.
    /// </summary>
    void MixingCmplt_Func1(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();
        GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();
        Destroy(GameObject.Find("Blender"));
        GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 0f, "y", -4.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    public void Mixing1()
    {

        // Assigning rather than adding the handler keeps a single completion callback however
        // often Mixing1 is called.
        GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MixingCmplt_Func1;


        // Only Mixture_Layer's pause state is checked and the Blender follows it: a paused mix
        // resumes both, otherwise both start playing.
        if (GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Paused)
        {
            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Resume();
            GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Resume();
        }
        else
        {
            GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Play();
            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Play();
        }
    }
    #region NextButton
    IEnumerator NextButton()
    {
        // Waits half a second after the click, then requests Scene2 and asks AdsHandler for an
        // interstitial ad.
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Scene2");
        AdsHandler.Instance.ShowIntestitial();
    }
    #endregion
}

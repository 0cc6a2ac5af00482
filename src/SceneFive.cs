    /*
     * Runs the freezer step of the chocolate scene. Start resets the shared GameManager progress
     * fields, then OpeningFreezerDoor slides the door open, loops the Indicator toward a target
     * and adds a Drag component to the Plate. When ClosingFreezerDoor is called from elsewhere,
     * the door slides shut and names DisplayTime as its completion callback. DisplayTime counts
     * down once per second with sound and particles, then clears the text and calls
     * OpeningFreezerDoor again. FirstTime decides which path the Indicator loops along on each
     * opening.
     */
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    
    public class SceneFive : MonoBehaviour
    {
        public tk2dTextMesh timetext;
        int timer;
        /// <summary>
        /// Is 1 only for the first OpeningFreezerDoor call, which increments it, so every later
        /// call takes the else branch.
        /// </summary>
        int FirstTime;
        // Use this for initialization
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
            
            // DisplayTime shows 10 down to 0, which is eleven ticks, and leaves timer at -1.
            timer = 10;
            FirstTime = 1;
            OpeningFreezerDoor();

        }

        void OpeningFreezerDoor()
        {
            iTween.MoveTo(GameObject.Find("FreezerDoor"), iTween.Hash("x", 0.0f, "y", 3.16f, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
            // With time 0, the Indicator jumps to unit scale once the 1 second delay has passed.
            iTween.ScaleTo(GameObject.Find("Indicator"), iTween.Hash("x", 1f, "y", 1f, "time", 0f, "delay", 1f, "easetype", iTween.EaseType.linear));
            if (FirstTime == 1)
            {
                iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", 0.6384f, "y", -0.837862f, "time", 1f, "delay", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                FirstTime = FirstTime + 1;

            }
            else
            {
                iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", 0.870284f, "y", -3.619655f, "time", 1f, "delay", 1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
            }
            
            GameObject.Find("Plate").AddComponent<Drag>();
        }

        public void ClosingFreezerDoor()
        {
            // Order 10 draws the door above sprites with a lower sorting order while it moves.
            GameObject.Find("FreezerDoor").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.MoveTo(GameObject.Find("FreezerDoor"), iTween.Hash("x", 0.0f, "y", 0.01f, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.linear, "OnComplete", "DisplayTime", "OnCompleteTarget", gameObject));
            
        }
        // Update is called once per frame
        void Update()
        {
            // GetKey is true on every frame the key is held, and loadedLevel - 1 is the previous
            // scene in build order.
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }
        }

        /// <summary>
        /// Each pass waits one second before showing the value, so "Time : 10" appears one second
        /// after the door has closed. The sound and the particles are restarted only when the sound
        /// is not already playing.
        /// </summary>
        IEnumerator DisplayTime()
        {
            while (timer >= 0)
            {
                yield return new WaitForSeconds(1.0f);
                if (GameObject.Find("Feezertimer_S").GetComponent<AudioSource>().isPlaying == false)
                {
                        GameObject.Find("FreezerParticle").GetComponent<ParticleSystem>().Play();
                	GameObject.Find("Feezertimer_S").GetComponent<AudioSource>().Play(); 
                }
                // The text is set before the decrement, so the number shown is the one just
                // counted.
                timetext.text = "Time : " + timer;
                timer--;
            }
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("Feezertimer_S").GetComponent<AudioSource>().Stop();  
		    GameObject.Find("FreezerParticle").GetComponent<ParticleSystem>().Stop();
            timetext.text = string.Empty;
            OpeningFreezerDoor();

        }

        /// <summary>
        /// Plays the click sound and loads Scene6 after 0.5 seconds; the interstitial request on
        /// the next line still runs in the same frame.
        /// </summary>
        IEnumerator NextButton()
        {
       		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            Application.LoadLevel("Scene6");
            AdsHandler.Instance.ShowIntestitial();
        }
    }

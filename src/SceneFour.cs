    /*
     * Steps through seven ball sticks using one shared counter, GameManager.Instance.CurrentStick.
     * Start sets the counter to 1, moves ball_stick1 into place and shows the Indicator. Each
     * outside call to ReplacemetOfChoclateCalling destroys the current ball stick and shows its
     * matching Stick. It then starts CurrentStick_Change, which waits 0.8 seconds, advances the
     * counter, adds Drag to the next ball stick and calls OnBallStick_Click to move that stick in.
     * After the seventh stick the counter reaches 8, which no switch case matches, and Update then
     * plays the finish effects and brings in NextBtn.
     */
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    
    public class SceneFour : MonoBehaviour
    {
        bool Finished;
        // Use this for initialization
        void Start()
        {
            // Puts the shared GameManager progress fields back to their starting values before
            // this scene uses them.
            GameManager.Instance.choclates_FillUp = 1;
            GameManager.Instance.CurrentBall = 1;
            GameManager.Instance.Current_Cake_Piece = 0;
            GameManager.Instance.CurrentStick = 1;
            GameManager.Instance.Scale_Cake1 = false;
            GameManager.Instance.TimeStart = false;
            GameManager.Instance.ChocFreezerIn = false;
            GameManager.Instance.ChocFreezerIn = false;
            
            // CurrentStick must be 1 here, because OnBallStick_Click reads it on its first step
            // and so picks ball_stick1.
            GameManager.Instance.CurrentStick = 1;
            StartCoroutine(OnBallStick_Click());
            StartCoroutine(Calling_Indicator());

           
        }

        /// <summary>
        /// Waits one second, then scales the Indicator to full size and plays its DOTween path, so
        /// the hint appears while ball_stick1 is moving.
        /// </summary>
        IEnumerator Calling_Indicator()
        {
            yield return new WaitForSeconds(1);
            GameObject.Find("Indicator").transform.localScale = Vector3.one;
            GameObject.Find("Indicator").GetComponent<DG.Tweening.DOTweenPath>().DOPlay();
        }
        /// <summary>
        /// Moves the ball stick numbered by CurrentStick in two 0.5 second tweens, first to
        /// (-0.8355, 4.0696) and then to (1.16225, 2.3703). Each wait equals the tween time, so the
        /// second move starts as the first one ends. A value outside 1 to 7, such as 8 after the
        /// last stick, matches no case and does nothing.
        /// </summary>
        IEnumerator OnBallStick_Click()
        {
            print(GameManager.Instance.CurrentStick);
            switch (GameManager.Instance.CurrentStick)
            {
                case 1:
                    iTween.MoveTo(GameObject.Find("ball_stick1"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick1"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    // Only the first stick gets Drag here, once both moves have finished.
                    GameObject.Find("ball_stick1").AddComponent<Drag>();
                    break;

                // No Drag is added here for balls 2 to 7, because CurrentStick_Change already
                // added it before this runs.
                case 2:
                    iTween.MoveTo(GameObject.Find("ball_stick2"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick2"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    // Sorting order 10 draws the stick above sprites with a lower order.
                    GameObject.Find("ball_stick2").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;

                case 3:
                    iTween.MoveTo(GameObject.Find("ball_stick3"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick3"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("ball_stick3").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;
                case 4:
                    iTween.MoveTo(GameObject.Find("ball_stick4"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick4"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("ball_stick4").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;
                case 5:
                    iTween.MoveTo(GameObject.Find("ball_stick5"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick5"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("ball_stick5").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;
                case 6:
                    iTween.MoveTo(GameObject.Find("ball_stick6"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick6"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("ball_stick6").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;
                case 7:
                    iTween.MoveTo(GameObject.Find("ball_stick7"), iTween.Hash("x", -0.8355f, "y", 4.0696f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(GameObject.Find("ball_stick7"), iTween.Hash("x", 1.16225f, "y", 2.3703f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("ball_stick7").GetComponent<tk2dSprite>().SortingOrder = 10;
                    break;

            }
        }

        /// <summary>
        /// Called from elsewhere once the current ball stick has been used. For example, with
        /// CurrentStick at 3 it destroys ball_stick3 and shows Stick3. Then, 0.8 seconds later,
        /// CurrentStick_Change makes ball_stick4 draggable and moves it in.
        /// </summary>
        public void ReplacemetOfChoclateCalling()
        {
            print(GameManager.Instance.CurrentStick);
            switch (GameManager.Instance.CurrentStick)
            {
                case 1:
                    Destroy(GameObject.Find("ball_stick1"));
                    // Vector2.one converts to a Vector3 with z set to 0, so the x and y scale
                    // become 1 and the z scale becomes 0.
                    GameObject.Find("Stick1").transform.localScale = Vector2.one;
                    break;

                case 2:
                    Destroy(GameObject.Find("ball_stick2"));
                    GameObject.Find("Stick2").transform.localScale = Vector2.one;
                    break;

                case 3:
                    Destroy(GameObject.Find("ball_stick3"));
                    GameObject.Find("Stick3").transform.localScale = Vector2.one;
                    break;
                case 4:
                    Destroy(GameObject.Find("ball_stick4"));
                    GameObject.Find("Stick4").transform.localScale = Vector2.one;
                    break;
                case 5:
                    Destroy(GameObject.Find("ball_stick5"));
                    GameObject.Find("Stick5").transform.localScale = Vector2.one;
                    break;
                case 6:
                    Destroy(GameObject.Find("ball_stick6"));
                    GameObject.Find("Stick6").transform.localScale = Vector2.one;
                    break;
                case 7:
                    Destroy(GameObject.Find("ball_stick7"));
                    GameObject.Find("Stick7").transform.localScale = Vector2.one;
                    break;

            }
            StartCoroutine(CurrentStick_Change());
        }

        /// <summary>
        /// Reads CurrentStick once at the start and waits 0.8 seconds. It then advances
        /// CurrentStick by one and adds Drag to the next ball stick, before OnBallStick_Click moves
        /// that stick in.
        /// </summary>
        IEnumerator CurrentStick_Change()
        {
            switch (GameManager.Instance.CurrentStick)
            {

                case 1:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 2;
                    GameObject.Find("ball_stick2").AddComponent<Drag>();
                    break;

                case 2:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 3;
                    GameObject.Find("ball_stick3").AddComponent<Drag>();
                    break;

                case 3:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 4;
                    GameObject.Find("ball_stick4").AddComponent<Drag>();
                    break;

                case 4:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 5;
                    GameObject.Find("ball_stick5").AddComponent<Drag>();
                    break;

                case 5:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 6;
                    GameObject.Find("ball_stick6").AddComponent<Drag>();
                    break;

                case 6:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 7;
                    GameObject.Find("ball_stick7").AddComponent<Drag>();
                    break;

                // The last stick moves the counter to 8 without adding Drag, and Update checks for
                // exactly this value.
                case 7:
                    yield return new WaitForSeconds(0.8f);

                    GameManager.Instance.CurrentStick = 8;
                    break;
            }

            // Runs after every case, including the step to 8, where OnBallStick_Click matches no
            // case.
            StartCoroutine(OnBallStick_Click());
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

            // Nothing resets CurrentStick once it reaches 8, so Finished keeps the particle, the
            // sound and the NextBtn tween to one start.
            if (GameManager.Instance.CurrentStick == 8 && !Finished)
            {
                Finished = true;
                GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                // Slides NextBtn to (0, -4.4) over 0.5 seconds, after a 0.5 second delay.
                iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 0f, "y", -4.4f, "delay", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                
            }
        }

        /// <summary>
        /// Plays the click sound, then loads Scene5 after 0.5 seconds.
        /// </summary>
        IEnumerator NextButton()
        {
       		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            Application.LoadLevel("Scene5");
        }
    }

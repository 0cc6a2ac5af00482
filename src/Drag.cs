/*
 * Makes an object with a collider follow the mouse while held, and reacts when it is dragged into
 * a rectangular zone in world space chosen by its name or tag. OnMouseDown stores the object's
 * start position in the shared GameManager and records the cursor offset. OnMouseDrag moves the
 * object every frame and then runs that object's zone check, which plays sounds, particles or
 * animations or calls a scene script. OnMouseUp puts the object back at the stored position and
 * shows the indicators again. Items that reach their zone remove this component, so no later
 * OnMouseUp moves them back and they stay where they were placed. Scene objects are looked up by
 * name with GameObject.Find, which only finds active objects, so each named object must exist and
 * be active when its branch runs, or the chained call throws.
 */
using UnityEngine;
using UnityEngine.UI;
using System;       
using DG.Tweening;      // Using DOTween library
/// <summary>
/// Unity only sends mouse events such as OnMouseDown to objects that have a collider, so requiring
/// a BoxCollider makes Unity add one when this component is attached.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    // Events
    public event Action ActionDownEvent;    // ActionDownEvent Event for OndDown Function
    public event Action ActionMoveEvent;    // ActionMoveEvent Event for OndDrag Function
    public event Action ActionUpEvent;      // ActionUpEvent Event for OndUp Function
    // Global Variables...
    private Vector3 screenPoint;
    /// <summary>
    /// Difference between the object's position and the cursor's world point at the moment of the
    /// press. Adding it back while dragging keeps the grab point under the cursor, so the object's
    /// centre does not jump to the cursor.
    /// </summary>
    private Vector3 offset;
    private int i;
    // For collision check
    bool ChocFreezerIn;
    // Method when Mouse click is down..(With the help of Events)
    void OnMouseDown()
    {
        // Give very initial position value to Position variable
        GameManager.Instance.Position = this.gameObject.transform.position;
        // Give same position to this.gameobject and screen point...
        offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Mouse imh=age will hide form screen when Drag.cs is working...
        Cursor.visible = false;
        // Event calling
        if (ActionDownEvent != null)
            ActionDownEvent();
        // Pause when Cake piece chance come to chop..
        if (this.gameObject.name == "Cake_P" + GameManager.Instance.Current_Cake_Piece)
        {
            // The name is built from the counter, so with Current_Cake_Piece 3 only an object
            // named Cake_P3 matches, and other pieces skip these branches. Pressing the current
            // piece stops any particles still running from an earlier drag over the cake.
            GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
        }
        // Blender animation pause....
        if (this.gameObject.name == "Blender")
        {
            // The animator is paused on press, and OnMouseDrag starts it again only while the
            // blender is inside its zone.
            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();  
        }
        if(this.gameObject.tag=="Scene2_Item"){

            // The indicator is shown on press, hidden again on the first drag frame, and shown
            // once more by OnMouseUp if the item was not placed.
            GameObject.Find("Indicator").transform.localScale=Vector3.one;
        }
    }
    // Method when Mouse Drag..(With the help of Events)
    void OnMouseDrag()
    {
        // Take screenPoint from function
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Transform world position to screenPoint
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Follow mouse position according to screen point 
        transform.position = curPosition;

        // Chocolate to Block dropping range
        if (this.gameObject.name == "Cake_P"+ GameManager.Instance.Current_Cake_Piece)
        {
            // Hides the guide indicator and pauses its DOTween path while the piece is held.
            // OnMouseUp sets the scale back and resumes the path with DOPlay.
            GameObject.Find("Indicator").transform.localScale = Vector3.zero;
            GameObject.Find("Indicator").GetComponent<DOTweenPath>().DOPause();
            // Gives the held piece a higher sorting order so it draws over sprites with a lower
            // order while it is dragged.
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 18;
            // Changes the cake sprite to show the piece already lifted out. Piece 2 sets "cut 2",
            // while piece 4 sets the "plate" sprite instead of a cut sprite.
            if (GameManager.Instance.Current_Cake_Piece != 4)
            {
                GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite("cut " + GameManager.Instance.Current_Cake_Piece);
            }
            else
            {
                GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite("plate");
            }
            // The nested tests make a strict rectangle, with x between -2.02 and 0.96 and y
            // between -2.57 and 0.65. A piece at (0, 0) is inside, while one at (1.0, 0) fails the
            // second test. Each failing level runs the same stop-and-reset branch, so leaving the
            // zone on any side clears the effect and Scale_Cake1.
            if (this.gameObject.transform.position.x > -2.02f)
            {
                if (this.gameObject.transform.position.x < 0.96f)
                {
                    if (this.gameObject.transform.position.y > -2.57f)
                    {
                        if (this.gameObject.transform.position.y < 0.65f)
                        {
                            // OnMouseDrag runs every frame while the button is held, and
                            // AudioSource.Play starts the clip over. This guard therefore starts
                            // the sound and particles once on entry instead of on every frame.
                            if (!GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().isPlaying)
                            {
                                // Play crush audio when chocpiece droped into cake box..
                                GameObject.Find("crush_S").GetComponent<AudioSource>().Play();
                                GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Play();

                            }
                            // Cake scale method calling...
                            GameManager.Instance.Scale_Cake1 = true;
                            // Cake droping range
                            print("InRect" );

                        }
                        else
                        {
                            // Stop Particle System and audio system when cake piece is not In the range
                            GameObject.Find("crush_S").GetComponent<AudioSource>().Stop();
                            GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
                            GameManager.Instance.Scale_Cake1 = false;
                        }
                    }
                    else
                    {
                        // Stop Particle System and audio system when cake piece is not In the range
                        GameObject.Find("crush_S").GetComponent<AudioSource>().Stop();
                        GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
                        GameManager.Instance.Scale_Cake1 = false;
                    }
                }
                else
                {
                    // Stop Particle System and audio system when cake piece is not In the range
                    GameObject.Find("crush_S").GetComponent<AudioSource>().Stop();
                    GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
                    GameManager.Instance.Scale_Cake1 = false;
                }
            }
            else
            {
                // Stop Particle System and audio system when cake piece is not In the range
                GameObject.Find("crush_S").GetComponent<AudioSource>().Stop();
                GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop();
                GameManager.Instance.Scale_Cake1 = false;
            }

        }
        // Cream bowl dropping range..
        if (this.gameObject.name == "Bowl")
        {
            // The bowl's own indicator stays hidden for the whole drag. OnMouseUp scales it back
            // to one if the bowl is let go outside the zone.
            GameObject.Find("Indicator2").transform.localScale = Vector3.zero;
            // Uses the same rectangle as the cake piece, but there is no outside branch, so the
            // bowl simply follows the cursor until it enters the zone.
            if (this.gameObject.transform.position.x > -2.02f)
            {
                if (this.gameObject.transform.position.x < 0.96f)
                {
                    if (this.gameObject.transform.position.y > -2.57f)
                    {
                        if (this.gameObject.transform.position.y < 0.65f)
                        {
                            // Bowl position event where bowl needs to drop..
                            GameObject.Find("Bowl").transform.localPosition = new Vector2(0.7109019f, -0.379316f);
                            // Rotate bowl into Icream pickup position...
                            GameObject.Find("Scene_1").GetComponent<SceneOne>().Rotate_CreamBowl();
                            // Removing this component ends dragging for the bowl. Destroy takes
                            // effect at the end of the frame, so the rest of this call still runs,
                            // including ActionMoveEvent. OnMouseUp no longer reaches this
                            // component, so the bowl keeps the fixed local position set above
                            // instead of going back, and OnDestroy makes the cursor visible again.
                            Destroy(this.gameObject.GetComponent<Drag>());

                        }
                    }
                }
            }

        }
        // Blender dropping range...
        if (this.gameObject.name == "Blender")
        {
            // Blender shadow...
            GameObject.Find("Blender_Shadow").transform.localScale = new Vector2(0, 0);
            // Blender zone: x between -1.95 and 1.82, y between -2.75 and -1.33. Inside, the
            // animation plays and both mixtures fade. Outside, whichever test fails runs a branch
            // that pauses both animators and stops the sound and particles.
            if (this.gameObject.transform.position.x > -1.95f)
            {
                if (this.gameObject.transform.position.x < 1.82f)
                {
                    if (this.gameObject.transform.position.y > -2.75f)
                    {
                        // Each frame inside the zone lowers both mixture alphas by 0.05, so an
                        // alpha of 1 reaches 0 after 20 such frames. The colour is rebuilt as
                        // white, so any RGB tint on those sprites is replaced.
                        if (this.gameObject.transform.position.y < -1.33f)
                        {
                            // Start animation of blender 
                            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Play();
                            // Cake mixture opacity decreasing..
                            GameObject.Find("Cake_Mixture").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Cake_Mixture").GetComponent<tk2dSprite>().color.a - 0.05f);
                            // Cream mixture opacity decreasing..
                            GameObject.Find("Cream_Mixture").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Cream_Mixture").GetComponent<tk2dSprite>().color.a - 0.05f);
                            // Play blender audio and particle system on interaction...
                            if (!GameObject.Find("Blender_S").GetComponent<AudioSource>().isPlaying)
                            {
                                // The sound and particles start together, and only when the sound
                                // is not already playing, so they are not restarted every frame.
                                // SceneOne.Mixing1 below is still called on every frame inside the
                                // zone.
                                GameObject.Find("Blender_S").GetComponent<AudioSource>().Play();
                                GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Play();

                            }
                            // Call function of mixture from SceneOne script..[SceneOne.cs]
                            GameObject.Find("Scene_1").GetComponent<SceneOne>().Mixing1();


                        }
                        else
                        {
                            // Pause animation when blender out of range..
                            GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Pause();
                            // Pause animation when blender out of range..
                            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();
                            // Pause audio and particle on interaction..
                            if (GameObject.Find("Blender_S").GetComponent<AudioSource>().isPlaying)
                            {
                                // The stop is guarded the same way, so the sound and particles are
                                // stopped once when the blender leaves the zone, while both
                                // animators are paused on every outside frame.
                                GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();
                                GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();

                            }

                        }
                    }
                    else
                    {
                        // Pause animation when blender out of range..
                        GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Pause();
                        // Pause animation when blender out of range..
                        GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();
                        // Pause audio and particle on interaction..
                        if (GameObject.Find("Blender_S").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();
                            GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();
                        }
                    }
                }
                else
                {
                    // Pause animation when blender out of range..
                    GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Pause();
                    // Pause animation when blender out of range..
                    GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();
                    // Pause audio and particle on interaction..
                    if (GameObject.Find("Blender_S").GetComponent<AudioSource>().isPlaying)
                    {
                        GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();
                        GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();
                    }
                }
            }
            else
            {
                 // Pause animation when blender out of range..
                GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Pause();
                // Pause animation when blender out of range..
                GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();
                // Pause audio and particle on interaction..
                if (GameObject.Find("Blender_S").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();
                    GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();
                }
            }
        }

        // All scene two items share one rectangle, with x between -2.39 and 1 and y between -2.94
        // and -0.79.
        if (this.gameObject.tag == "Scene2_Item")
        { 
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            if(this.gameObject.transform.position.x>-2.39f){
                if(this.gameObject.transform.position.x<1f){
                    if(this.gameObject.transform.position.y>-2.94f){
                        if(this.gameObject.transform.position.y<-0.79f){
                            // Destroy waits until the end of the frame, so the slot placement and
                            // the scene call below still run on this frame.
                            Destroy(this.gameObject.GetComponent<Drag>());
                            // choclates_FillUp picks which of seven slots the item moves to. The
                            // position is local, so it is relative to the item's parent; for
                            // example, 3 places it at (1.18, -1.16). A value outside 1 to 7
                            // matches no case and leaves the item where it was dropped.
                            switch(GameManager.Instance.choclates_FillUp){
                                case 1:
                                this.gameObject.transform.localPosition=new Vector2(-0.413743f,-1.65536f);
                                break;
                                case 2:
                                this.gameObject.transform.localPosition=new Vector2(0.63f,-1.79f);
                                break;
                                case 3:
                                this.gameObject.transform.localPosition=new Vector2(1.18f,-1.16f);
                                break;
                                case 4:
                                this.gameObject.transform.localPosition=new Vector2(0.65f,-0.61f);
                                break;
                                case 5:
                                this.gameObject.transform.localPosition=new Vector2(-0.53f,-0.66f);
                                break;
                                case 6:
                                this.gameObject.transform.localPosition=new Vector2(-1.03f,-1.34f);
                                break;
                                case 7:
                                this.gameObject.transform.localPosition=new Vector2(0,-1.29f);
                                break;
                                
                            }
                            // Hands control to SceneTwo once the item is placed. choclates_FillUp
                            // is not changed anywhere in this class.
                            GameObject.Find("Scene_2").GetComponent<SceneTwo>().FillingInShaperCalling();
                        }
                    }
                }
            }
        }

        if (this.gameObject.tag == "Scene3_Item")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            // Scene three zone: x between -0.09 and 3.01, y between -3.87 and -2.75.
            if(this.gameObject.transform.position.x>-0.09f){
                if(this.gameObject.transform.position.x<3.01f){
                    if(this.gameObject.transform.position.y>-3.87f){
                        if(this.gameObject.transform.position.y<-2.75f){
                            // Moves the object named Spoon to (2.663, -2.1631) over 0.2 seconds
                            // with a linear ease. Without islocal, iTween reads these as world
                            // coordinates.
                            iTween.MoveTo(GameObject.Find("Spoon"), iTween.Hash("x", 2.663f, "y", -2.1631f,"time", 0.2f, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Scene_3").GetComponent<SceneThree>().ChoclateInPlateCalling();
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }
        }

        if (this.gameObject.tag == "Scene4_Item")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            // Scene four items draw at sorting order 10 while they are held.
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder=10;
            // Scene four zone: x between -2.39 and 1.85, y between -4.22 and -1.9. Click_S plays
            // on entry.
            if(this.gameObject.transform.position.x>-2.39f){
                if(this.gameObject.transform.position.x<1.85f){
                    if(this.gameObject.transform.position.y>-4.22f){
                        if(this.gameObject.transform.position.y<-1.9f){
                             GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
                            print(GameManager.Instance.CurrentStick);
                            Destroy(this.gameObject.GetComponent<Drag>());
                            // CurrentStick picks which ball_stick object moves; for example, 3
                            // moves ball_stick3 to (0.249, -2.244). Each move waits 0.5 seconds
                            // and then takes 0.1 seconds. Any other value moves nothing, but
                            // SceneFour is still called.
                            switch(GameManager.Instance.CurrentStick){
                                case 1:
                                iTween.MoveTo(GameObject.Find("ball_stick1"), iTween.Hash("x", -0.105369f,"y", -2.044709f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 2:
                               iTween.MoveTo(GameObject.Find("ball_stick2"), iTween.Hash("x", -0.400479f,"y", -2.302798f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 3:
                               iTween.MoveTo(GameObject.Find("ball_stick3"), iTween.Hash("x", 0.2492346f,"y", -2.244047f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 4:
                               iTween.MoveTo(GameObject.Find("ball_stick4"), iTween.Hash("x", 0.5821526f,"y", -1.95009f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 5:
                                iTween.MoveTo(GameObject.Find("ball_stick5"), iTween.Hash("x",0.1117268f,"y", -1.649f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 6:
                                iTween.MoveTo(GameObject.Find("ball_stick6"), iTween.Hash("x", -0.509235f,"y", -1.667835f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                                case 7:
                                iTween.MoveTo(GameObject.Find("ball_stick7"), iTween.Hash("x", -0.829124f,"y", -2.025358f,"time", 0.1f,"delay",0.5f, "easetype", iTween.EaseType.linear));
                                break;
                            }
                            GameObject.Find("Scene_4").GetComponent<SceneFour>().ReplacemetOfChoclateCalling();   
                        }
                    }
                }
            }
        }
         if (this.gameObject.tag == "Scene5_Item")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            print(GameManager.Instance.ChocFreezerIn );

            // First zone, the freezer: x between -2.43 and 2.34, y between -1.91 and 1.03. It only
            // acts while the shared ChocFreezerIn is false.
            if(this.gameObject.transform.position.x>-2.43f){
                if(this.gameObject.transform.position.x<2.34f){
                    if(this.gameObject.transform.position.y>-1.91f){
                        if(this.gameObject.transform.position.y<1.03f){
                            if(!GameManager.Instance.ChocFreezerIn)
                            {
                                GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
                                iTween.MoveTo(GameObject.Find("Plate"), iTween.Hash("x", -0.0087319f,"y", -1.238967f,"time", 0.2f, "easetype", iTween.EaseType.linear));
                                GameObject.Find("Plate").transform.localScale= new Vector2(0.5f,0.5f);
                                // Setting the shared flag makes this branch run only once, and it
                                // is the condition the second zone below checks.
                                GameManager.Instance.ChocFreezerIn=true;
                                print(ChocFreezerIn);
                                GameObject.Find("Scene_5").GetComponent<SceneFive>().ClosingFreezerDoor();
                                Destroy(this.gameObject.GetComponent<Drag>());
                                // Stops the indicator's MoveTo tween and places it at a fixed
                                // local position.
                                iTween.Stop(GameObject.Find("Indicator"), "MoveTo");
                                GameObject.Find("Indicator").transform.localPosition=new Vector3(0.7626125f,-1.378413f,0);
                            }
                        }
                    }
                }
            }
            // Second zone: x between -2.57 and 2.69, y between -4.3 and -2.3. Its y range does not
            // overlap the first zone's range of -1.91 to 1.03, so the flag set above cannot
            // trigger this branch on the same frame.
            if(this.gameObject.transform.position.x>-2.57f){
                if(this.gameObject.transform.position.x<2.69f){
                    if(this.gameObject.transform.position.y>-4.3f){
                        if(this.gameObject.transform.position.y<-2.3f){
                            if(GameManager.Instance.ChocFreezerIn)
                            {
                                iTween.MoveTo(GameObject.Find("Plate"), iTween.Hash("x", 0.1176952f,"y", -3.4198f,"time", 0.2f, "easetype", iTween.EaseType.linear));
                                GameObject.Find("Plate").transform.localScale= new Vector2(0.8f,0.8f);
                                GameObject.Find("Done_Particle").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
                                // Slides NextBtn to (0, -4.4) after a 0.5 second delay, along with
                                // the plate move, particles and sound above.
                                iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 0, "y", -4.4f,"delay",0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                                Destroy(this.gameObject.GetComponent<Drag>());
                            }
                        }
                    }
                }
            }
            
        }
        if (this.gameObject.tag == "Scene6_Item")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            // Scene six zone: x between -1.423 and 1.62, y between -2.46 and -1.06. On entry the
            // plate moves and SceneSix.Rotate_Plate runs.
            if(this.gameObject.transform.position.x>-1.423f){
                if(this.gameObject.transform.position.x<1.62f){
                    if(this.gameObject.transform.position.y>-2.46f){
                        if(this.gameObject.transform.position.y<-1.06f){
                            iTween.MoveTo(GameObject.Find("Plate"), iTween.Hash("x", 1.062776f,"y", -0.786205f,"time", 0.2f, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
                            GameObject.Find("Scene_6").GetComponent<SceneSix>().Rotate_Plate();
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }
        }

        if (this.gameObject.name == "spoon")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            // Spoon zone: x between -1.47 and 1.73, y between -2.55 and -0.31. Inside, the mixing
            // sound starts once and SceneSix.Mixing runs on every frame. Each outside branch
            // pauses the choclateInBowl animation and stops the sound.
            if(this.gameObject.transform.position.x>-1.47f){
                if(this.gameObject.transform.position.x<1.73f){
                    if(this.gameObject.transform.position.y>-2.55f){
                        if(this.gameObject.transform.position.y<-0.31f){
                            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
                            if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            print("InREct");
                            GameObject.Find("Scene_6").GetComponent<SceneSix>().Mixing();
                        }
                        else
                        {
                            GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Pause();
                            GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                        }
                    }
                    else
                    {
                        GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Pause();
                        GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                    }
                }
                else
                {
                    GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Pause();
                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                }
            }else
            {
                GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Pause();
                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
            }
        }
        if (this.gameObject.name == "ChoclatePop")
        {
            GameObject.Find("Indicator").transform.localScale=Vector3.zero;
            // ChoclatePop zone: x between -1.99 and 2.04, y between -3.45 and -0.34.
            if(this.gameObject.transform.position.x>-1.99f){
                if(this.gameObject.transform.position.x<2.04f){
                    if(this.gameObject.transform.position.y>-3.45f){
                        if(this.gameObject.transform.position.y<-0.34f){
                            // islocal true makes iTween read these as local coordinates, relative
                            // to the parent.
                            iTween.MoveTo(GameObject.Find("ChoclatePop"), iTween.Hash("x", -0.3524403f,"y", -4.404388f,"islocal",true, "time", 0.2f, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Scene_7").GetComponent<SceneSeven>().DippingPopCalling();
                            Destroy(this.gameObject.GetComponent<Drag>());
                            print("IRect");

                        }
                    }
                }
            }
        }
        // Event calling..
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }
    // Method when Mouse Key comes to Up Position..(With the help of Events)
    void OnMouseUp()
    {
        // Came Back to initial position
        this.gameObject.transform.position = GameManager.Instance.Position;
        // Mouse image visibility on
        Cursor.visible = true;
        // Method calling for OnMouseUp
        if (ActionUpEvent != null)
            ActionUpEvent();
        // When cake piece is not in the range of cake box..
        if (this.gameObject.name == "Cake_P" + GameManager.Instance.Current_Cake_Piece)
        {
            // By this point the piece has already been moved back to the position saved in
            // OnMouseDown. Because GameManager.Position is shared, it holds the press position of
            // whichever Drag object was pressed last. The crush effect and Scale_Cake1 are cleared
            // on every release, whether or not the piece was over the cake.
            GameObject.Find("Cake_Particle").GetComponent<ParticleSystem>().Stop(); // Stop Particle System 
            GameObject.Find("crush_S").GetComponent<AudioSource>().Stop(); // Stop Audio of Particle System
            GameManager.Instance.Scale_Cake1 = false; // Scale will be false
        }
        // When blender not work or in interaction, the shadow is shown again..
        if (this.gameObject.name == "Blender")
        {
            // Shows the shadow again that the drag hid, and halts everything the in-zone branch
            // may have started.
            GameObject.Find("Blender_Shadow").transform.localScale = new Vector2(1, 1); // Put Shadow back on
            GameObject.Find("Blender").GetComponent<tk2dSpriteAnimator>().Pause();   // Pause blender animation when not in interaction of range...
            GameObject.Find("Blender_S").GetComponent<AudioSource>().Stop();         // Stop audio when it's stop rotation
            GameObject.Find("BlenderParticle").GetComponent<ParticleSystem>().Stop();// Stop Particle System when it's stop rotation also
            GameObject.Find("Mixture_Layer").GetComponent<tk2dSpriteAnimator>().Pause(); // Pause Mixture layer Animation also..
        }
        // If I take it back in normal position will play Indicator Animation.
        if (this.gameObject.name == "Cake_P" + GameManager.Instance.Current_Cake_Piece)
        {
            // Undoes what OnMouseDrag did: the indicator is shown again and its DOTween path
            // resumes after the DOPause.
            GameObject.Find("Indicator").transform.localScale=Vector3.one;
            GameObject.Find("Indicator").GetComponent<DOTweenPath>().DOPlay();
        }
        // If I take it back in normal position will play Indicator Animation.
        if (this.gameObject.name == "Bowl")
        {
            GameObject.Find("Indicator2").transform.localScale=Vector3.one;
        }
         // Releasing the spoon stops the mixing even if it was still inside the zone.
         if(this.gameObject.name=="spoon"){
            GameObject.Find("choclateInBowl").GetComponent<tk2dSpriteAnimator>().Pause();
            GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
        }

        if(this.gameObject.tag=="Scene2_Item"){

            // Undoes the hiding done during the drag, for items that were let go before reaching
            // their zone.
            GameObject.Find("Indicator").transform.localScale=Vector3.one;
        }
    }
    // Method when Drag.cs is destroyed, also mid-drag where no OnMouseUp follows..
    void OnDestroy()
    {
        // Mouse image visibility on
        Cursor.visible = true;
    }
}

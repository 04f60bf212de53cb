/*
 * Runs a step-by-step surgery minigame on a UI canvas. Each tool is picked up by its press handler
 * and follows the pointer while the left mouse button is held. Once its stage is marked finished,
 * it flies toward toolOutPosition and the next tool and props are switched on. Update checks the
 * move flags in a fixed order, so only one finishing stage advances per frame, and then checks the
 * drag flags the same way. The press handlers set a drag flag and reset the shared toolEnd
 * countdown to 1, which the matching move stage later runs down. changeScene and PreviousScene
 * both return to the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class surgeryScene : MonoBehaviour
{
    public Canvas myCanvas;
	/// <summary>
	/// Scratch result of the screen-to-canvas conversion, reused by every drag branch in Update.
	/// </summary>
	Vector2 pos;
    /// <summary>
    /// Destination that every finished tool moves toward before it is hidden.
    /// </summary>
    public GameObject toolOutPosition;
    public GameObject nextBtn;
    public GameObject balloons;

    public GameObject marker;
    public GameObject markerLines;
    public GameObject bloodDrops;
    public GameObject cutParts;
    public GameObject cutComplete;
    /// <summary>
    /// Each tool has a drag flag, which makes it follow the pointer, and a move flag, which makes
    /// it fly out and end its stage. The marker's pair is here, and the other tools follow the same
    /// pattern below.
    /// </summary>
    public bool moveMarker=false;
    public bool dragMarker=false;

    public GameObject tongs;
    public GameObject cotton;
    public GameObject dipCotton;
    public GameObject bowl;
    public GameObject tray;
    public GameObject liquidOnLine;
    public bool moveTongs=false;
    public bool dragTongs=false;

    public bool moveScalpel = false;
    public bool dragScalpel = false;

    public bool movebloodSucker = false;
    public bool dragbloodSucker = false;

    public bool movewoundOpenner = false;
    public bool dragwoundOpenner = false;

    public bool moveGrinder = false;
    public bool dragGrinder = false;

    public bool dragBoneStraightner = false;
    public bool moveBoneStraightner = false;
    /// <summary>
    /// When true, BoneStraightnerPressed ignores presses even if no drag or move is running.
    /// </summary>
    public bool disableBoneStraightner = false;

    public bool dragBoneJoinerRight = false;
    public bool moveBjoinR = false;
    public bool BjoinerCanBepressed = false;

    public bool dragRench = false;
    public bool moveRench = false;
    public bool renchFuncStart = false;
    public bool RenchCanBepressed = false;

    public bool dragBoneJoinerleft = false;
    public bool moveBjoinL = false;

    public bool moveNeedle = false;
    public bool dragNeedle = false;
    public bool stichingNeedle;
    public bool moveNeedleOut=false;
    /// <summary>
    /// Shared countdown for the finishing stage in progress. The press handlers set it to 1 and
    /// Update subtracts a fixed step each frame, so only one stage can use it at a time.
    /// </summary>
    public float toolEnd=0;

    public GameObject Scalpel;
    public GameObject bloodSucker;
    public GameObject bloodSuckerFilling;
    public GameObject woundOpenner;
    public GameObject Grinder;
    public GameObject grinderBlade;
    public GameObject BoneJoinerRight;
    public GameObject BoneJoinerLeft;
    public GameObject BoneStraightner;
    public GameObject BoneStraightnerPerform;
    public GameObject Rench;
    public GameObject WoundAnimation;
    public GameObject Needle;
    public GameObject NeedlePerform;
    public GameObject nut1Pos;
    public GameObject nut2Pos;
    public GameObject nut3Pos;
    public GameObject nut4Pos;
    public GameObject NeedlePos;
    public GameObject NeedlePosDown;
    public GameObject BoneJoinerRightPos;
    public GameObject BoneJoinerRightApply;
    public GameObject BoneJoinerLeftPos;
    public GameObject BoneJoinerLeftApply;
    public GameObject woundRing;
    public GameObject  wound;
    public GameObject  Bones;
    public GameObject ULBone;
    public GameObject URBone;
    public GameObject BonesPieces;
    public GameObject[] StichingPositions;
    public Vector2 aPosition1 = new Vector2(3, 3);
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The move branches form an else-if chain, so if two move flags were true together, only
        // the first listed would run. The order follows the surgery sequence.
        if (moveMarker == true)
        {
            // MoveTowards travels up to 700 units per second scaled by frame time, while toolEnd
            // drops by a fixed 0.05 per frame. The stage therefore lasts about 20 frames at any
            // frame rate, and the tool is hidden after those frames whether or not it has arrived.
            marker.transform.position = Vector3.MoveTowards(marker.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            toolEnd = toolEnd-0.05f;
            if (toolEnd <= 0)
            {
                // Ending the marker stage shows the tongs, bowl, cotton and liquid line for the
                // next step.
                moveMarker = false;
                marker.SetActive(false);
                tongs.SetActive(true);
                bowl.SetActive(true);
                cotton.SetActive(true);
                liquidOnLine.SetActive(true);
            }
        }
        else if (moveTongs == true)
        {
            toolEnd = toolEnd-0.05f;
            Debug.Log("coming in function moveTongs" + toolEnd);
            tongs.transform.position = Vector3.MoveTowards(tongs.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            // Here toolEnd doubles as the liquid line's alpha. It starts at 1, the value the tongs
            // drag ended on, and fades by 0.05 per frame (1, 0.95, 0.90 and so on), so the line is
            // fully transparent after about 20 frames.
            liquidOnLine.GetComponent<Image>().color = new Color(liquidOnLine.GetComponent<Image>().color.r, liquidOnLine.GetComponent<Image>().color.g, liquidOnLine.GetComponent<Image>().color.b, toolEnd);
            // The stage ends on the alpha rather than on toolEnd, though here both hold the same
            // value.
            if (liquidOnLine.GetComponent<Image>().color.a <= 0)
            
                    {
                        moveTongs = false;
                        tongs.SetActive(false);
                        liquidOnLine.SetActive(false);
                        Scalpel.SetActive(true);
                        cutParts.SetActive(true);
                    }
        }
        else if (moveScalpel == true)
        {
            toolEnd = toolEnd - 0.05f;
            Scalpel.transform.position = Vector3.MoveTowards(Scalpel.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                // Finishing the cut hides the marker lines and shows the blood drops and the blood
                // sucker.
                moveScalpel = false;
                Scalpel.SetActive(false);
                markerLines.SetActive(false);
                bloodDrops.SetActive(true);
                bloodSucker.SetActive(true);
            }
        }
        else if (movebloodSucker == true)
        {
            toolEnd = toolEnd - 0.05f;
            bloodSucker.transform.position = Vector3.MoveTowards(bloodSucker.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                // This stage only hides the blood sucker; no next tool is switched on in this
                // branch.
                movebloodSucker = false;
                bloodSucker.SetActive(false);
            }
        }
        else if (movewoundOpenner == true)
        {
            // The wound opener stage uses no countdown. It polls layer 0 of the Animator each
            // frame until the state named opennerOpenned is reached, then disables the animator
            // and brings in the grinder.
            if (woundOpenner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("opennerOpenned"))
            {
                Debug.Log("coming in function movewoundOpenner");
                movewoundOpenner = false;
                woundOpenner.GetComponent<Animator>().enabled = false;
                Grinder.SetActive(true);
            }
        }
        else if (moveGrinder == true)
        {
            toolEnd = toolEnd - 0.05f;
            Grinder.transform.position = Vector3.MoveTowards(Grinder.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                moveGrinder = false;
                Grinder.SetActive(false);
                BonesPieces.SetActive(false);
                BoneStraightner.SetActive(true);
            }
        }
        else if (moveBoneStraightner == true)
        {
            Debug.Log("coming in function moveBoneStraightner" + toolEnd);
            toolEnd = toolEnd - 0.05f;
            BoneStraightner.transform.position = Vector3.MoveTowards(BoneStraightner.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            // The straightener and its performing copy both fly out, but only BoneStraightner is
            // hidden when the countdown ends.
            BoneStraightnerPerform.transform.position = Vector3.MoveTowards(BoneStraightnerPerform.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                BoneStraightner.SetActive(false);
                moveBoneStraightner = false;
                // Shows the right bone joiner together with both joiner target positions.
                BoneJoinerRight.SetActive(true);
                BoneJoinerRightPos.SetActive(true);
                BoneJoinerLeftPos.SetActive(true);
            }
        }
        else if (moveRench == true)
        {
            Debug.Log("coming in function moveBoneStraightner" + toolEnd);
            toolEnd = toolEnd - 0.05f;
            Rench.transform.position = Vector3.MoveTowards(Rench.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                Rench.SetActive(false);
                moveRench = false;
                Needle.SetActive(true);
                // Enabling the collider on NeedlePos makes the needle target detectable only after
                // the wrench stage has ended.
                NeedlePos.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        else if (moveNeedleOut == true)
        {
            Debug.Log("coming in function moveNeedleOut" + toolEnd);
            // The needle uses a smaller step of 0.03, so from 1 it lasts about 34 frames instead
            // of 20.
            toolEnd = toolEnd - 0.03f;
            NeedlePerform.transform.position = Vector3.MoveTowards(NeedlePerform.transform.position, toolOutPosition.transform.position, Time.deltaTime * 700);
            if (toolEnd <= 0)
            {
                NeedlePerform.SetActive(false);
                moveNeedleOut = false;
                // The final stage shows the balloons and the next button.
                balloons.SetActive(true);
                nextBtn.SetActive(true);
            }
        }
        // Dragging runs separately from the move chain on every frame the left mouse button is
        // held. The drag flags are not cleared on release, so a picked-up tool snaps back under
        // the pointer on the next hold.
        if (Input.GetMouseButton(0))
        {
            if (dragMarker == true)
            {
                // Converts the mouse position to a point local to the canvas rectangle through the
                // canvas camera, then TransformPoint turns it back into world space so the tool
                // sits under the pointer. Every drag branch below repeats this.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                marker.transform.position = myCanvas.transform.TransformPoint(pos);
            }
            else if (dragTongs == true)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                tongs.transform.position = myCanvas.transform.TransformPoint(pos);
                // The tongs drag ends by itself once tongsColider has raised the liquid line's
                // alpha to 1. It then hands over to the tongs move stage, which resets that alpha
                // from toolEnd.
                if (liquidOnLine.GetComponent<Image>().color.a >= 1f)
                {
                    dragTongs = false;
                    moveTongs = true;
                }
            }
            else if (dragScalpel == true)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                Scalpel.transform.position = myCanvas.transform.TransformPoint(pos);
            }
            else if (dragbloodSucker == true)
            {
                
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                bloodSucker.transform.position = myCanvas.transform.TransformPoint(pos);
               
            }
            else if (dragGrinder == true)
            {
                
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                Grinder.transform.position = myCanvas.transform.TransformPoint(pos);

            }
            else if (dragBoneStraightner == true)
            {
                
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                BoneStraightner.transform.position = myCanvas.transform.TransformPoint(pos);

            }
            else if (dragBoneJoinerRight == true)
            {
                
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                BoneJoinerRight.transform.position = myCanvas.transform.TransformPoint(pos);

            }
            else if (dragBoneJoinerleft == true)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                BoneJoinerLeft.transform.position = myCanvas.transform.TransformPoint(pos);

            }
            else if (dragRench == true)
            {
                
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                Rench.transform.position = myCanvas.transform.TransformPoint(pos);
                
            }
            else if (dragNeedle == true)
            {
               
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                Needle.transform.position = myCanvas.transform.TransformPoint(pos);

            }
        }
    }
    /// <summary>
    /// Picks up the marker only when it is neither being dragged nor finishing, so repeated presses
    /// do nothing. It shows the lines to draw along, stops the marker's Animator, restores full
    /// scale and arms the countdown.
    /// </summary>
    public void markerPressed()
    {
        if ((dragMarker == false) && (moveMarker == false))
        {
            dragMarker = true;
            markerLines.SetActive(true);
            marker.GetComponent<Animator>().enabled = false;
            marker.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Besides the usual pickup, this starts the cotton Animator and rotates the tongs 120 degrees
    /// around z. tongsColider later turns them back by 60 degrees after dipping.
    /// </summary>
    public void tongsPressed()
    {
        Debug.Log("coming in function");
        if ((dragTongs == false) && (moveTongs == false))
        {
            dragTongs = true;
            tongs.GetComponent<Animator>().enabled = false;
            tongs.transform.localScale = new Vector3(0.8f, 0.8f);
            tongs.GetComponent<RectTransform>().Rotate(new Vector3(0f, 0f, 120f));
            cotton.GetComponent<Animator>().enabled = true;
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Same pickup pattern as the marker, plus a tilt of -24 degrees around z.
    /// </summary>
    public void scalpelPressed()
    {
        Debug.Log("coming in scalpel function");
        if ((dragScalpel == false) && (moveScalpel == false))
        {
            dragScalpel = true;
            Scalpel.GetComponent<Animator>().enabled = false;
            Scalpel.transform.localScale = new Vector3(1, 1);
            Scalpel.GetComponent<RectTransform>().Rotate(new Vector3(0f, 0f, -24f));
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Same pickup pattern as the marker for the blood sucker.
    /// </summary>
    public void bloodSuckerPressed()
    {
        Debug.Log("coming in scalpel function");
        if ((dragbloodSucker == false) && (movebloodSucker == false))
        {
            dragbloodSucker = true;
            bloodSucker.GetComponent<Animator>().enabled = false;
            bloodSucker.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Runs only while the wound is hidden, so it takes effect once. It shows the wound and its
    /// ring and starts their animations, plays the opener's OpennerAni clip, and sets
    /// movewoundOpenner so Update waits for the opened state. It also hides cutComplete and shows
    /// the bones and bone pieces.
    /// </summary>
    public void woundOpennerPressed()
    {
        
        if (wound.activeInHierarchy == false)
        {
            wound.SetActive(true);
            woundRing.SetActive(true);
            woundOpenner.GetComponent<Animator>().enabled = true;
            woundOpenner.GetComponent<Animator>().Play("OpennerAni");
            movewoundOpenner = true;
            wound.GetComponent<Animator>().enabled = true;
            cutComplete.SetActive(false);
            woundRing.GetComponent<Animator>().enabled = true;
            Bones.SetActive(true);
            BonesPieces.SetActive(true);
        }
    }
    /// <summary>
    /// Besides the usual pickup, this starts the blade animation and its sound when the grinder is
    /// picked up.
    /// </summary>
    public void GrinderPressed()
    {
        if ((dragGrinder == false) && (moveGrinder == false))
        {
            dragGrinder = true;
            Grinder.GetComponent<Animator>().enabled = false;
            grinderBlade.GetComponent<Animator>().enabled = true;
            grinderBlade.GetComponent<AudioSource>().Play();
            Grinder.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Adds disableBoneStraightner to the usual pickup guard.
    /// </summary>
    public void BoneStraightnerPressed()
    {
        if ((dragBoneStraightner == false) && (moveBoneStraightner == false)&&(disableBoneStraightner==false))
        {
            dragBoneStraightner = true;
            BoneStraightner.GetComponent<Animator>().enabled = false;
            BoneStraightner.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }
    /// <summary>
    /// Guarded by its drag flag and BjoinerCanBepressed rather than a move flag, so pressing works
    /// only while BjoinerCanBepressed is false.
    /// </summary>
    public void BoneJoinerRightPressed()
    {
        if ((dragBoneJoinerRight == false)&&(BjoinerCanBepressed==false))
        {
            dragBoneJoinerRight = true;
            BoneJoinerRight.GetComponent<Animator>().enabled = false;
            BoneJoinerRight.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }

    /// <summary>
    /// Guarded by dragRench and RenchCanBepressed, so pressing works only while both are false.
    /// </summary>
    public void RenchPressed()
    {
        if ((dragRench == false)&&(RenchCanBepressed==false))
        {
            dragRench = true;
            Rench.GetComponent<Animator>().enabled = false;
            Rench.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }

    /// <summary>
    /// Same pickup pattern as the marker for the needle.
    /// </summary>
    public void NeedlePressed()
    {
        if ((dragNeedle == false) && (moveNeedle == false))
        {
            dragNeedle = true;
            Needle.GetComponent<Animator>().enabled = false;
            Needle.transform.localScale = new Vector3(1, 1);
            toolEnd = 1f;
        }
    }


    /// <summary>
    /// Copies GameManager's SaveplayerPrefs value into StageSelected, stores it under the
    /// stagesUnlocked key in PlayerPrefs, and returns to LevelSelection.
    /// </summary>
    public void changeScene()
    {
        GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
        PlayerPrefs.SetInt("stagesUnlocked", GameManager.Instance.StageSelected);
        Application.LoadLevel("LevelSelection");
    }
    /// <summary>
    /// Returns to LevelSelection without storing any progress.
    /// </summary>
    public void PreviousScene()
    {
        Application.LoadLevel("LevelSelection");
    }
}

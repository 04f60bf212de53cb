/*
 * Runs a cotton-swab tool in stages. First the picker is dragged onto Cotton to pick it up, then
 * onto Bottle. Touching Bottle locks input and starts a chain of iTween callbacks
 * (ShowCottonWithMedic, MoveToolUp, MoveToolDown, BackToPosition, OpenDrag) that dips the swab and
 * switches to the PickerWithMedic look. Dragging it over CottonEffect then raises that sprite's
 * alpha until it passes 1. At that point the tool slides away, and onComplete brings in the next
 * tool, chosen by Tk2dGameManager.Instance.isCheckup. The iscollide flag blocks the press and
 * release handlers during scripted motion, and isDrag stops OnMouseDrag.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragPicker : MonoBehaviour
{
    public GameObject Cotton, PickerWithCotton, PickerWithMedic, Bottle, Pointer, Scalpel, CottonEffect, ToolParticle,Injection,InjectionBottle;
    /// <summary>
    /// Once this is true, OnMouseDrag returns at once. Only OnMouseDown sets it back to false, so
    /// after OpenDrag unlocks the tool a fresh press is needed before dragging works again.
    /// </summary>
    bool isDrag;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// True while a scripted iTween sequence controls the tool. It makes OnMouseDown and OnMouseUp
    /// do nothing, so a release cannot snap the tool home in the middle of a sequence.
    /// </summary>
    bool iscollide;
    /// <summary>
    /// Starts at 0 and is written into CottonEffect's color alpha, rising by 0.01 for each drag
    /// frame spent over CottonEffect.
    /// </summary>
    float cottonEffectAlpha;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            ToolParticle.SetActive(false);
            isDrag = false;
            
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

            // Keeps the world-space distance between the tool and the cursor, so OnMouseDrag can
            // add it back and the tool does not jump to centre itself on the cursor.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            Cotton.GetComponent<Animator>().enabled = true;
            gameObject.GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.3f));
            // The pointer hint is only shown in the medic stage. In checkup mode it is first moved
            // to a fixed spot.
            if (PickerWithMedic.activeSelf)
            {
                if(Tk2dGameManager.Instance.isCheckup)
                {
                    Pointer.transform.position = new Vector3(1.97f, -1.48f, 0f);
                }
                Pointer.SetActive(true);
            }
        }

    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            // The home position depends on the stage: before the swab has medicine the tool
            // returns to (1.5, -3.9), and after that it returns to (0, -3.9), the same point
            // BackToPosition uses.
            if (!PickerWithMedic.activeSelf)
            {
                iTween.MoveTo(gameObject, iTween.Hash("x", 1.5f, "y", -3.9f, "time", 0.3f));
            }
            else
            {
                iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "y", -3.9f, "time", 0.3f));
            }

            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.3f));
            Cotton.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<Animator>().enabled = true;
            Pointer.SetActive(false);

        }
    }
    /// <summary>
    /// Last link of the dip chain: it swaps the cotton look for the medic look and sends Bottle off
    /// to y = -9. On arrival at (0, -3.9) it calls OpenDrag through iTween's string callback, so
    /// renaming OpenDrag breaks the chain.
    /// </summary>
    public void BackToPosition()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        PickerWithMedic.SetActive(true);
        PickerWithCotton.SetActive(false);
        iTween.MoveTo(Bottle, iTween.Hash("y", -9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        
        iTween.MoveTo(gameObject, iTween.Hash("x", 0f,"y",-3.9f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "OpenDrag"));
    }

    public void OpenDrag()
    {
        iscollide = false;
        gameObject.GetComponent<Animator>().enabled = true;
    }
    public void ShowCottonWithMedic()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;
        // Each step of the dip is relative to the current y: down 0.5, up 0.2, then down 0.2.
        // Starting from y = -1.8, the tool goes to -2.3, -2.1 and -2.3 before BackToPosition runs.
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y - 0.5f, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "MoveToolUp"));

    }
    public void MoveToolUp()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y + 0.2f, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "MoveToolDown"));
    }
    public void MoveToolDown()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.position.y - 0.2f, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "BackToPosition"));
    }
    void OnMouseDrag()
    {
        if (isDrag == true)
        {
            return;
        }
        // The Animator stays off for the whole drag and is turned back on by OnMouseUp or
        // OpenDrag.
        gameObject.GetComponent<Animator>().enabled = false;
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;





        // Stage one: while the medic look is off, touching Cotton hides the plain picker mesh and
        // Cotton and shows PickerWithCotton, which makes the next check true.
        if (!PickerWithMedic.activeSelf)
        {
            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Cotton.GetComponent<BoxCollider>().bounds))
            {
                PickerWithCotton.SetActive(true);
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                Cotton.SetActive(false);

            }

        }

        // Stage two runs only while the tool holds cotton. Once BackToPosition turns
        // PickerWithCotton off, this cannot fire again. Touching Bottle sets both flags and starts
        // the rotate-and-move that begins the dip chain.
        if (!Cotton.activeSelf && PickerWithCotton.activeSelf)
        {


            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Bottle.GetComponent<BoxCollider>().bounds))
            {
                isDrag = true;
                iscollide = true;
                iTween.RotateTo(gameObject, iTween.Hash("z", 90f, "time", 1f, "easetype", iTween.EaseType.linear));
                
                iTween.MoveTo(gameObject, iTween.Hash("x", -1f,"y",-1.8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "ShowCottonWithMedic"));

            }
        }
        if (PickerWithMedic.activeSelf)
        {


            if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(CottonEffect.GetComponent<BoxCollider>().bounds))
            {
                CottonEffect.GetComponent<AudioSource>().enabled = true;
                Pointer.SetActive(false);
                // Alpha grows only while it is below 1. Starting from 0, it takes on the order of
                // a hundred overlapping drag frames to get past 1.
                if (CottonEffect.GetComponent<tk2dSprite>().color.a < 1f)
                {

                    cottonEffectAlpha = cottonEffectAlpha + 0.01f;
                    CottonEffect.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, cottonEffectAlpha);



                }



            }
        }
        // This check sits outside the CottonEffect overlap test, so it fires on the first drag
        // frame after alpha has passed 1, wherever the tool is.
        if (CottonEffect.GetComponent<tk2dSprite>().color.a > 1f)
        {
            CottonEffect.GetComponent<AudioSource>().enabled = false;
            isDrag = true;
            iscollide = true;
            iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "onComplete"));

        }

    }
    /// <summary>
    /// Called by name as the oncomplete callback of the slide-off tween. It shows ToolParticle,
    /// then either brings in Injection and InjectionBottle (checkup mode) or hides CottonEffect and
    /// brings in Scalpel. Finally it removes this component so the tool takes no more input.
    /// </summary>
    void onComplete()
    {
        ToolParticle.SetActive(true);
        if(Tk2dGameManager.Instance.isCheckup)
        {
            iTween.MoveTo(Injection, iTween.Hash("x", 1.2f,  "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(InjectionBottle, iTween.Hash("x", -0.95f,  "time", 1f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            CottonEffect.SetActive(false);
            iTween.MoveTo(Scalpel, iTween.Hash("x", 0f,  "time", 1f, "easetype", iTween.EaseType.linear));
        }
        
        Destroy(gameObject.GetComponent<DragPicker>());
    }


}

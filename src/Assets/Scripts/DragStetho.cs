/*
 * Runs the stethoscope. Pressing it swaps its own mesh for StethoAfterPick and shows Pointer at a
 * fixed spot. The drag stage ends when StethoAfterPick's collider meets Pointer's: the stethoscope
 * snaps into place, and EcgMachine slides to x = -2. That tween's callback calls ShowCurrent by
 * name, which shows Current and, five seconds later, runs onComplete to clear the scene and bring
 * BpMachine in.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragStetho : MonoBehaviour
{
    public GameObject StethoAfterPick,EcgMachine,BpMachine,Current,Pointer,StarParticle;
    
    bool isDrag;
    private Vector3 screenPoint;
    private Vector3 offset;
    bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            Pointer.transform.position = new Vector3(0.52f, 0.1f, 0);
            Pointer.SetActive(true);
            // The picked-up look is a separate object. OnMouseUp undoes this swap if the
            // stethoscope is dropped before reaching Pointer.
            GetComponent<MeshRenderer>().enabled = false;
            StethoAfterPick.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;

        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0), 0.2f);
            gameObject.GetComponent<Animator>().enabled = true;
            GetComponent<MeshRenderer>().enabled = true;
            StethoAfterPick.SetActive(false);
            Pointer.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        if (isDrag == true)
        {
            return;
        }
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;
        // The hit test uses the collider of StethoAfterPick, the visible picked-up look, rather
        // than this object's own BoxCollider.
        if (StethoAfterPick.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;

            iscollide = true;
            Pointer.SetActive(false);
            Debug.Log("collide");
            gameObject.transform.position = new Vector3(0.41f, -0.18f, 0);
            // The callback runs on this object, not on EcgMachine, because oncompletetarget names
            // gameObject. Renaming ShowCurrent breaks the sequence.
            iTween.MoveTo(EcgMachine, iTween.Hash("x",-2f , "time", 1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "ShowCurrent"));
           


        }

    }
    public void ShowCurrent()
    {
        Current.SetActive(true);
        Invoke("onComplete", 5f);
    }
    void onComplete()
    {
        // Silences and freezes Current before the stethoscope and EcgMachine slide to x = -8 and
        // BpMachine comes in to x = 0.
        Current.GetComponent<AudioSource>().enabled = false;
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        Current.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(EcgMachine, iTween.Hash("x", -8f,  "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(BpMachine, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragStetho>());
    }


}

/*
 * Runs the pin tool, which the player drags onto Pointer. Contact hides the bone and wound
 * objects, starts StitchAnim, snaps the pin into place and turns on RotatLeft. Twelve seconds
 * later, onComplete (reached via Invoke by name) stops the rotation, slides the pin off, brings
 * Bandage in and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragPin : MonoBehaviour
{
    public GameObject StitchAnim,Pointer, WoundLine, Bone, Wound,Bjoin,Bandage,StarParticle;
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
            // Pointer is placed in its parent's local space here, unlike the world-space positions
            // the other handlers set.
            Pointer.transform.localPosition = new Vector3(-0.44f, 3.91f, 0);
            Pointer.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;

        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            // Releasing the pin sends it back to its resting spot at (-0.1751425, -3.81) over 0.2
            // s.
            iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0), 0.2f);
            gameObject.GetComponent<Animator>().enabled = true;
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
        // The pin's own BoxCollider is tested against Pointer's, so Pointer must be active and
        // must carry a BoxCollider.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            Bone.SetActive(false);
            Wound.SetActive(false);
            WoundLine.SetActive(false);
            Bjoin.SetActive(false);
            isDrag = true;

            iscollide = true;
            Pointer.SetActive(false);
            Debug.Log("collide");
            StitchAnim.SetActive(true);
            gameObject.transform.position = new Vector3(0.42f, 3.78f, 0);

            GetComponent<RotatLeft>().enabled = true;
          // Invoke finds onComplete by its string name, so renaming the method silently stops this
          // stage from finishing.
          Invoke("onComplete", 12f);


        }

    }
    void onComplete()
    {
            // Turning StarParticle off and then on again makes it activate anew even if it was
            // already showing.
            StarParticle.SetActive(false);
            StarParticle.SetActive(true)
            ;
         GetComponent<RotatLeft>().enabled = false;
        // RotatLeft is disabled and any running RotateTo tween on the pin is stopped before the
        // slide-off starts.
        iTween.Stop(gameObject, "RotateTo");
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(Bandage, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragPin>());
    }


}

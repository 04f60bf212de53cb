/*
 * Runs the retractor tool. Pressing it shows Pointer, turns it to 180 degrees and freezes the
 * pulsing of its children; releasing it restores the pulse and sends it home. Dragging it onto
 * Pointer locks it, reveals Wound and WoundLines and hides Cut. 0.2 s later, onComplete shows an
 * interstitial ad, reveals the bones, brings in grinder and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragRetracters : MonoBehaviour
{
    public GameObject Wound,WoundLines, Pointer, Bones, BonePieces, Cut, grinder,StarParticle;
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
            Pointer.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 180f, "time", 0.5f));
            
            // Every child must carry a ScaleScript. Both that script and any ScaleTo tween are
            // stopped so the children stay still while the tool is held.
            for (int i=0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).GetComponent<ScaleScript>().enabled = false;
                iTween.Stop(gameObject.transform.GetChild(i).gameObject,"ScaleTo");
            }


        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).GetComponent<ScaleScript>().enabled = true;
                // Scale is reset to 1 before the ping-pong ScaleTo, so each restart pulses between
                // 1 and 0.8 rather than starting from wherever the frozen scale was left.
                gameObject.transform.GetChild(i).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                iTween.ScaleTo(gameObject.transform.GetChild(i).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            }
            iTween.MoveTo(gameObject, new Vector3(0f, -3.81f, 0), 0.2f);
            // 270 degrees is the resting angle; OnMouseDown turns the tool to 180 while it is
            // held.
            iTween.RotateTo(gameObject, iTween.Hash("z", 270f, "time", 0.5f));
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
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;

            iscollide = true;
            Pointer.SetActive(false);
            Debug.Log("collide");
            gameObject.GetComponent<Animator>().enabled = true;
            Wound.SetActive(true);
            WoundLines.SetActive(true);
            Cut.SetActive(false);
            // Snaps the tool to its placed position; the Animator turned on just above then plays
            // from there.
            gameObject.transform.position = new Vector3(0.37f, -0.5f, 0);
            Invoke("onComplete", 0.2f);

        }

    }
    /// <summary>
    /// Reached only through Invoke by name, so renaming it stops this stage from finishing.
    /// </summary>
    void onComplete()
    {
        AdsCalling.Instance.ShowInterstitial();
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        Bones.SetActive(true);
        BonePieces.SetActive(true);
        iTween.MoveTo(grinder, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragRetracters>());
    }


}

/*
 * Runs the thermometer. Pressing it sets its scale to 1, tilts it to 45 degrees and shows Pointer;
 * releasing it sends it home tilted at 90 degrees. When ThermoCollider meets Pointer, the tool
 * locks, shows ThermoAnim and snaps to (0.3, 1.3). Three seconds later, onComplete slides it off,
 * brings StethoScop in and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragThermometer : MonoBehaviour
{
    public GameObject ThermoCollider, ThermoAnim, Pointer, StethoScop, StarParticle;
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
            Pointer.transform.position = new Vector3(-0.06f, 2.01f, 0f);
            // Scale and rotation are set directly rather than tweened, so the change is immediate
            // on press.
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            gameObject.transform.localRotation = Quaternion.Euler(0, 0, 45);
            Pointer.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;

        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0), 0.2f);
            gameObject.transform.localRotation = Quaternion.Euler(0, 0,90);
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
        // ThermoCollider, not the thermometer's own collider, decides whether it has reached
        // Pointer.
        if (ThermoCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;

            iscollide = true;
            Pointer.SetActive(false);
            Debug.Log("collide");
            ThermoAnim.SetActive(true);
            gameObject.transform.position = new Vector3(0.3f, 1.3f, 0);
            // Invoke finds onComplete by name. ThermoAnim stays on screen for these three seconds
            // before the tool leaves.
            Invoke("onComplete", 3f);


        }

    }
    void onComplete()
    {
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -8f,  "time", 1f,  "easetype", iTween.EaseType.linear));
        iTween.MoveTo(StethoScop, iTween.Hash("x" ,0f, "time", 1f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragThermometer>());
    }


}

/*
 * Runs the scalpel. While it is dragged, its ScalpelCollider reveals each child of Wounds it
 * touches by enabling that child's MeshRenderer and AudioSource. Once the first four children are
 * all visible, onComplete shows BloodDrops, hides MarkerLines, slides the scalpel off, brings in
 * Bovie and removes this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragScalpel : MonoBehaviour
{
    public GameObject Wounds, ScalpelCollider, BloodDrops, MarkerLines, Bovie, StarParticle;

    bool isDrag;
    private Vector3 screenPoint;
    private Vector3 offset;
    bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The held angle is 0 degrees; releasing the scalpel tilts it back to 15.
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f));
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            gameObject.GetComponent<Animator>().enabled = false;

        }
    }
    void OnMouseUp()
    {
        if (!iscollide)
        {
            iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.81f, 0), 0.2f);
            iTween.RotateTo(gameObject, iTween.Hash("z", 15f, "time", 0.5f));
            gameObject.GetComponent<Animator>().enabled = true;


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
        // The blade child ScalpelCollider, not the scalpel's own collider, is tested against each
        // wound segment. Revealed segments stay visible, so progress carries over between separate
        // drags.
        for (int i=0;i<Wounds.transform.childCount;i++)
        {
            if (ScalpelCollider.GetComponent<BoxCollider>().bounds.Intersects(Wounds.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
            {
              
                Debug.Log("collide");

                Wounds.transform.GetChild(i).GetComponent<AudioSource>().enabled = true;
                Wounds.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                
            }
        }
        // Completion reads only children 0 to 3, so Wounds needs at least four children. Once
        // those four are cut, in any order, the stage ends.
        if(Wounds.transform.GetChild(0).GetComponent<MeshRenderer>().enabled==true && Wounds.transform.GetChild(1).GetComponent<MeshRenderer>().enabled == true && Wounds.transform.GetChild(2).GetComponent<MeshRenderer>().enabled == true && Wounds.transform.GetChild(3).GetComponent<MeshRenderer>().enabled == true)
        {
            // Only iscollide is set here. Later drag calls stop because onComplete destroys this
            // component.
            iscollide = true;
            onComplete();
        }

    }
    void onComplete()
    {
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        BloodDrops.SetActive(true);
        MarkerLines.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash( "x",-8f, "time",1f,"easetype",iTween.EaseType.linear));
        iTween.MoveTo(Bovie, iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        Destroy(gameObject.GetComponent<DragScalpel>());
    }


}

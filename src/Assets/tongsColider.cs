/*
 * Handles the tongs' triggers in the surgery scene. Touching cotton picks it up and turns on the
 * bowl's collider. Touching the bowl dips the cotton and sets cottonIsDipped, which the arm
 * contact requires. While over the arm, batteryLevel climbs and becomes the liquid line's alpha,
 * which surgeryScene watches to end the tongs drag.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tongsColider : MonoBehaviour
{
    public surgeryScene surgerySceneObjects;
    public Sprite yellowCotton;
    public float rechargeRate;
    public float batteryLevel;
    public bool cottonIsDipped = false;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "cotton")
        {
            Debug.Log("coming in function");
            surgerySceneObjects.cotton.SetActive(false);
            gameObject.GetComponent<Image>().enabled = true;
            surgerySceneObjects.bowl.GetComponent<BoxCollider2D>().enabled = true;

        }
        else if (other.transform.name == "bowl")
        {
            // Turning the bowl's collider off lets the dip happen only once.
            surgerySceneObjects.bowl.GetComponent<BoxCollider2D>().enabled = false;
            surgerySceneObjects.dipCotton.GetComponent<Image>().sprite = yellowCotton;
            surgerySceneObjects.dipCotton.GetComponent<AudioSource>().Play();
            cottonIsDipped = true;
            StartCoroutine(rotateTongsBack());

        }
        
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        //make a sound when tool is on arm
        if((other.gameObject.name == "liqiodOnArm") && (cottonIsDipped == true))
        {
                        if ((batteryLevel <= 1f) && (surgerySceneObjects.liquidOnLine.GetComponent<AudioSource>().isPlaying == false))
            {
                surgerySceneObjects.liquidOnLine.GetComponent<AudioSource>().Play();
            }
            // Each physics step of overlap adds rechargeRate; for example, with a rate of 0.02
            // starting from 0, the alpha reaches 1 after 50 steps.
            batteryLevel = batteryLevel + rechargeRate;
            surgerySceneObjects.liquidOnLine.GetComponent<Image>().color = new Color(surgerySceneObjects.liquidOnLine.GetComponent<Image>().color.r, surgerySceneObjects.liquidOnLine.GetComponent<Image>().color.g, surgerySceneObjects.liquidOnLine.GetComponent<Image>().color.b, batteryLevel);
        }
        Debug.Log("colloding == "+batteryLevel);
    }
    IEnumerator rotateTongsBack()
    {
        yield return new WaitForSeconds(0.5f);
        surgerySceneObjects.tongs.GetComponent<RectTransform>().Rotate(new Vector3(0f, 0f, -60f));
        surgerySceneObjects.bowl.SetActive(false);
    }
}

/*
 * Ends the thermometer drag in the checkup scene when it collides with an object tagged termaC,
 * then reveals the temperature a second later.
 */
using System.Collections;
using UnityEngine;

public class thermaColider : MonoBehaviour
{
    public checkupController checkupSceneObjects;

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "termaC")
        {
            Debug.Log("colliding");
            checkupSceneObjects.dragTherma = false;
            checkupSceneObjects.moveThermaOnPos = true;
            // Disabling its own collider keeps this collision from firing again.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(showTemprature());
        }
    }
    /// <summary>
    /// Waits one second before showing the temperature and starting its animation.
    /// </summary>
    IEnumerator showTemprature()
    {
        
        yield return new WaitForSeconds(1);
        checkupSceneObjects.temprature.SetActive(true);
        checkupSceneObjects.temprature.GetComponent<Animator>().enabled = true;
    }
}

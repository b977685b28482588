/*
 * Waits endtimer seconds of scaled game time, then loads the "Startmenu" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Autostart2 : MonoBehaviour
{
    // Start is called before the first frame update
    public float endtimer;
    void Start()
    {
        StartCoroutine(AutoStarti());
    }

    IEnumerator AutoStarti()
    {
        // Scaled time: with timeScale at 0 this wait never finishes.
        yield return new WaitForSeconds(endtimer);
        SceneManager.LoadScene("Startmenu");
    }
}

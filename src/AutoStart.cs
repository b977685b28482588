/*
 * Waits endtimer seconds of scaled game time, then loads the "credits" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AutoStart : MonoBehaviour
{
    public float endtimer;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AutoStarti());
    }

    IEnumerator AutoStarti()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 holds the scene change.
        yield return new WaitForSeconds(endtimer);
        SceneManager.LoadScene("credits");
    }
}

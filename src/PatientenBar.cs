using UnityEngine;
using UnityEngine.UI;


public class PatientenBar : MonoBehaviour
{


    public Image blut;
    public float fillConversion;
    public float fillerEnd;


    // Start is called before the first frame update
    void Start()
    {
        // Resets conversions on each level load because the manager outlives scenes.
        GameManager.instance.patientenkonvertiert = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the division while no patient has registered, avoiding 0 / 0 = NaN.
        if (GameManager.instance.maxpatienten != 0)
        {
            fillConversion = GameManager.instance.patientenkonvertiert;
            // Example: 3 of 4 converted gives 0.75.
            fillerEnd = fillConversion / GameManager.instance.maxpatienten;
            blut.fillAmount = fillerEnd;
        }
    }
}

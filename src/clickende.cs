using UnityEngine;
using UnityEngine.SceneManagement;


public class clickende : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonUp("Fire1"))
        {
            // The manager survives scene loads, so counters are reset by hand before starting
            // over; strength returns to 1 as in Awake.
            GameManager.instance.infectionPower = 1;
            GameManager.instance.beaconamount = 0;
            GameManager.instance.activebeacons = 0;
            GameManager.instance.maxpatienten = 0;
            GameManager.instance.patienten = 0;
            GameManager.instance.patientenkonvertiert = 0;
            SceneManager.LoadScene("lvl_00");
        }
    }
 }

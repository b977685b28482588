/*
 * Holds one manager that survives scene loads and keeps the level state other scripts read and
 * change. Patients and beacons register themselves in their own Start, enemies and infected drain
 * infectionPower, and conversions raise it. Each Update tracks the last movement direction, grows
 * the beacon meter by the number of active beacons, and checks the end conditions. Those checks
 * load GameOver when the meter is full or infectionPower is spent, and GameOverGood when every
 * patient is converted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{



    public int patienten;
    public int patientenkonvertiert;
    public int maxpatienten = 0;
    public int aktuelleslvl;
    public float moveSpeed = 5f;
    public float dehbewegung;




    public Quaternion LOOK;
    public float xRichtung = 0;
    public float yRichtung = 0;
    public bool right;
    public bool up;

    // Beacons
    public float activebeacons;
    public float beacontimer;
    float beaconprogress = 0.5f;
    public float beaconamount;

    public float infectionPower;

    // Ausdauer
    public float curap;
    public float maxap = 100f;

    // Public Instance of this Class
    public static GameManager instance;


    void Awake()
    {
        
        



        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            // A second manager from a newly loaded scene removes itself; the lines below reset the
            // kept manager for the new level before its patients and beacons register.
            Destroy(gameObject);
        }
        instance.infectionPower = 1;
        instance.beaconamount = 0F;
        instance.activebeacons = 0;
        instance.maxpatienten = 0;
        instance.patienten = 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        maxap = 100f;
        curap = maxap;

        // Patients also raise maxpatienten in their own Start, so the count ends as the number of
        // patients whichever Start runs first. The kept instance skips Start in later scenes, so
        // there it relies on Awake's reset to 0.
        maxpatienten = patienten;

    }

    // Update is called once per frame
    void Update()
    {
        
            Vector3 inputDir = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));

        // Zero input is skipped, so after the keys are released right and up keep the last
        // direction pressed.
        if (inputDir != Vector3.zero)
        {
            xRichtung = inputDir.x;
            yRichtung = inputDir.z;
        }

        if (xRichtung > 0)
        {
            right = true;
        }
        if (xRichtung < 0)
        {
            right = false;
        }
        if (yRichtung > 0)
        {
            up = true;
        }
        if (yRichtung < 0)
        {
            up = false;
        }




            if (Input.GetButtonUp("Fire3"))


            {
                SceneManager.LoadScene("lvl_02");
            }
       
        // Rises by 0.5 per second for each active beacon; with 2 beacons it goes from 0 to 100 in
        // 100 seconds.
        beaconamount = beaconamount + (beaconprogress * Time.deltaTime * activebeacons);
        
        if (beaconamount >= 100 || infectionPower <= 0)
        {
            SceneManager.LoadScene("GameOver");
            Destroy(this);
        }

        // patientenkonvertiert is not reset in Awake; PatientenBar.Start and clickende set it back
        // to 0.
        if (patientenkonvertiert == maxpatienten)
        {
            SceneManager.LoadScene("GameOverGood");
            Destroy(this);
        }
        if (Input.GetButtonUp("Fire2"))
        {
            moveSpeed = moveSpeed + 2;
            dehbewegung = dehbewegung + 0.4f;
            // Trades 200 meter points for 2 more move speed and 0.4 more turn rate used by
            // LookAtMouse. The meter can drop below 0, for example 50 to -150, which pushes
            // GameOver back.
            beaconamount = beaconamount - 200;
        }
        if (Input.GetButtonUp("Fire3"))


        {
            SceneManager.LoadScene("lvl_02");
        }

    }
}

using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Runs a patient that registers itself with GameManager in Start. It backs away from the player
/// once fear is set and the player is closer than 7. On contact with the player it converts: it
/// raises infectionPower and the converted count, is pushed back, hides its plane and removes this
/// script. Its trigger plays a sound when the player comes near a fearful patient.
/// </summary>
public class Patient : MonoBehaviour
{
    public float patientenRunningSpeed;
    public float patientenRotationSpeed;
    public float distanceFromPlayer;
    public GameObject Player;
    public bool fear;
    public Rigidbody rb;
    public GameObject patientPlane;
    AudioSource patientAudio;
      
  

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        GameManager.instance.patienten = GameManager.instance.patienten + 1;
        GameManager.instance.maxpatienten = GameManager.instance.maxpatienten + 1;
        patientenRotationSpeed = 15;
        patientenRunningSpeed = 4;
        Player = GameObject.Find("Player");

        // Needs at least two children; the AudioSource sits on the one at index 1.
        patientPlane = gameObject.transform.GetChild(1).gameObject;
        patientAudio = patientPlane.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        distanceFromPlayer = Vector3.Distance(Player.transform.position, gameObject.transform.position);
        // fear is never cleared. infectionPower starts at 1 and the first conversion makes it 2,
        // so every remaining patient becomes fearful from then on.
        if (GameManager.instance.infectionPower >= 2)
        {
            fear = true;
        }
        if (fear == true && distanceFromPlayer <7)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Player.transform.position - transform.position), patientenRotationSpeed * Time.deltaTime);
            // It faces the player and moves along -forward at speed 4, walking backward away from
            // the player.
            transform.position = transform.position + transform.forward * (patientenRunningSpeed * (-1)) * Time.deltaTime;

        }
      
    }
        
        void OnCollisionEnter(Collision col)
    {
            if (col.gameObject.tag == "Player")
            {
                GameManager.instance.infectionPower = GameManager.instance.infectionPower + 1;
                GameManager.instance.patienten = GameManager.instance.patienten - 1;
            GameManager.instance.patientenkonvertiert = GameManager.instance.patientenkonvertiert + 1;
                rb.AddForce(-transform.forward * 500);
                patientPlane.SetActive(false);
                // Only this component is removed, so the body stays in the scene but no longer
                // counts again or reacts.
                Destroy(GetComponent<Patient>());
                

            }
        }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (fear == true)
            {
                patientAudio.Play();
                
            }



        }
    }
}

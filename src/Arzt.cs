/*
 * Runs an enemy that chases the player while within aggroRange, turning toward it and moving
 * forward at a speed that ramps up toward a cap. Leaving that range resets the speed to 1.
 * Touching the player drains the shared infectionPower in GameManager and shoves the player. Each
 * hit from an "Infected" object costs health and speed, and the object deactivates once health
 * reaches 0.
 */
using UnityEngine;
using UnityEngine.AI;

public class Arzt : MonoBehaviour
{

    public float arztRotationspeed = 2;
    public float curarztHealth;
    public float arztPower;
    public GameObject Player;
    public float arztMovementSpeed;
    public bool inReach;
    public Rigidbody rb;
    public float aggroRange = 10.0f;
    
   
   



    // Start is called before the first frame update
    void Start()
    {
        curarztHealth = 3;
        Player = GameObject.Find("Player");
        arztMovementSpeed = 1;
        // This is the player's Rigidbody, not this object's; OnCollisionStay pushes it away along
        // this enemy's facing.
        rb = Player.GetComponent<Rigidbody>();
        
       
    }

    // Update is called once per frame
    void Update()
    {

        if (Vector3.Distance(transform.position, Player.transform.position) <= aggroRange)
        {
          inReach = true;
         }
        else
        {
          inReach = false;
         }
        




        if (inReach == true)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Player.transform.position - transform.position), arztRotationspeed * Time.deltaTime);
        }
        if (inReach == true)
        {
            // The ramp adds 0.02 per frame and is not scaled by deltaTime, so going from 1 to the
            // cap of 6 takes 250 frames, however long they last.
            if (arztMovementSpeed < 6)
            {

                arztMovementSpeed = arztMovementSpeed + 0.02f;
            }
            
            else
            {
                arztMovementSpeed = 6f;
            }
            // Moves along forward, which the Slerp above has turned toward the player, so it
            // closes in gradually rather than in a straight line.
            transform.position = transform.position + transform.forward * arztMovementSpeed * Time.deltaTime;
        }


        if (inReach == false)
        {
            arztMovementSpeed = 1;
        }

        if (curarztHealth <= 0)
        {
            this.gameObject.SetActive(false);
        }

    }

    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Drains 5 per second of contact; GameManager loads GameOver once infectionPower
            // reaches 0 or less.
            GameManager.instance.infectionPower = GameManager.instance.infectionPower - (5*Time.deltaTime);
            rb.AddForce(transform.forward * 5000);
            
        }
    }
    void OnCollisionEnter(Collision coli)
    {
        if (coli.gameObject.tag == "Infected")
        {
            curarztHealth = curarztHealth - 1;
            // The speed can go negative: 1 - 1.5 = -0.5 makes the enemy back away until the
            // per-frame ramp brings it above 0 again.
            arztMovementSpeed = arztMovementSpeed - 1.5f;
        }
    }
}

/*
 * Runs a bystander that turns infected on contact with the player. It then retags itself
 * "Infected", shows its child plane and starts following the player. If an object tagged "Arzt"
 * enters its trigger, it follows that object instead. Colliding with one destroys it and lowers
 * the shared infectionPower by 0.5.
 */
using UnityEngine;
using UnityEngine.AI;

public class InfectedScript : MonoBehaviour
{

    public float infectedMovementSpeed;
    public float infectedRotationSpeed;
    public GameObject followObject;
    public float distanceToPlayer;
    public GameObject Player;
    public GameObject zombiePlane;



    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");

        infectedMovementSpeed = 4;
        infectedRotationSpeed = 3;

        // Needs at least one child; the plane at index 0 is hidden until infection.
        zombiePlane = gameObject.transform.GetChild(0).gameObject;
        zombiePlane.SetActive(false);


    }
   
    // Update is called once per frame
    void Update()
    {

          distanceToPlayer = Vector3.Distance(Player.transform.position, gameObject.transform.position);
   

    //Moving 
    if(followObject !=null && distanceToPlayer >= 5)
        {
            // The 5-unit stop is measured to the player, not to followObject, so while chasing an
            // Arzt it still halts near the player.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(followObject.transform.position - transform.position), infectedRotationSpeed * Time.deltaTime);
            transform.position = transform.position + transform.forward * infectedMovementSpeed * Time.deltaTime;
        }

        
        


    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            followObject = Player;
            gameObject.tag = "Infected";
            zombiePlane.SetActive(true);

        }
        // Arzt.OnCollisionEnter handles the same contact on its side, taking 1 health and 1.5
        // speed from it.
        if (col.gameObject.tag == "Arzt" && gameObject.tag == "Infected")
        {
            Destroy(gameObject);
            GameManager.instance.infectionPower = GameManager.instance.infectionPower - 0.5f;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Arzt" && gameObject.tag == "Infected")
        {
            followObject = col.gameObject;
        }
    }
    
}

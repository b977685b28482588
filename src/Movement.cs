/*
 * Moves the object along its local z by the Vertical axis at GameManager.moveSpeed, and plays its
 * AudioSource when it hits a Beacon.
 */
using UnityEngine;
using UnityEngine.AI;

public class Movement : MonoBehaviour
{
    public Rigidbody player;
    AudioSource boom;


    // Update is called once per frame
    void Update()
    {
    
        float forceZ = Input.GetAxis("Vertical"); 
        // moveSpeed grows by 2 each time Fire2 is released in GameManager.
        transform.Translate(new Vector3(0, 0,forceZ) * Time.deltaTime * GameManager.instance.moveSpeed);
        boom = gameObject.GetComponent<AudioSource>();
        
    }
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Beacon")
        {
            boom.Play();
        }
    }

}

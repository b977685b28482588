using UnityEngine;

public class BeaconScript : MonoBehaviour
{
    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // Each beacon adds one to the rate at which the alarm fills in GameManager.
        GameManager.instance.activebeacons = GameManager.instance.activebeacons + 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            
            // Decrement before Destroy so the alarm rate drops in the same frame the beacon
            // disappears.
            GameManager.instance.activebeacons = GameManager.instance.activebeacons - 1;
            Destroy(gameObject);
           
        }
    }


}

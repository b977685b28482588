using UnityEngine;

/// <summary>
/// Only caches its Rigidbody; no behaviour uses it.
/// </summary>
public class PlayerDeath : MonoBehaviour
{

    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;


public class click : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetButtonUp fires once on release, so holding the button does not reload the level
        // repeatedly.
        if (Input.GetButtonUp("Fire1"))
        {
            SceneManager.LoadScene("lvl_01");

        }
    }
    }

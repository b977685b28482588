using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pressing Escape toggles pause. Pausing sets timeScale to 0 and shows the pause canvas and the
/// cursor; pressing it again restores both. Resume performs the unpause for a button.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject Camera;
    bool Paused;
 
    // Start is called before the first frame update
    void Start()
    {
        Canvas.gameObject.SetActive(false);
    }
 
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            if (Paused)
            {
                Time.timeScale = 1;
                Canvas.gameObject.SetActive(false);
                Cursor.visible = false;
                Paused = false;
            }
            else
            {
                // Stops deltaTime-driven movement, while Update still runs and can read Escape
                // again.
                Time.timeScale = 0;
                Canvas.gameObject.SetActive(true);
                Cursor.visible = true;
                Paused = true;
            }
        }
    }

    public void Resume()
    {
        Time.timeScale = 1;
        Canvas.gameObject.SetActive(false);
        Cursor.visible = false;
        Paused = false;
    }
}

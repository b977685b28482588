using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives a menu scene's buttons. Start hides the quit confirmation canvas and shows the cursor.
/// ExitPress and NoPress swap between that confirmation and the two buttons, and the other handlers
/// load scenes or quit. StartLevel and SkipLevel both load lvl_01.
/// </summary>
public class MenuScript : MonoBehaviour
{

    public Canvas quitMenu;
    public Button startText;
    public Button exitText;
    public static bool showCursor;

    // Start is called before the first frame update
    void Start()
    {
        // Needs the inspector references assigned; GetComponent is called on them directly.
        quitMenu = quitMenu.GetComponent<Canvas>();
        startText = startText.GetComponent<Button>();
        exitText = exitText.GetComponent<Button>();
        quitMenu.enabled = false;

       showCursor = true;

       
            Cursor.visible = showCursor;
    }


    public void ExitPress()
    {
        quitMenu.enabled = true;
        // Disables the Button components so they stop responding while the confirmation is up.
        startText.enabled = false;
        exitText.enabled = false;
    }
    public void NoPress()
    {
        quitMenu.enabled = false;
        startText.enabled = true;
        exitText.enabled = true;
    }
    public void StartLevel()
    {
        SceneManager.LoadScene("lvl_01");
    }
    public void SkipLevel()
    {
        SceneManager.LoadScene("lvl_01");
    }
    public void MainMenu()
    {
        SceneManager.LoadScene("Startmenu");

    }
    public void Options()
    {
        SceneManager.LoadScene("credits");

    }
    public void ExitGame()
    {
        Application.Quit();
    }

}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the start menu's buttons. Start hides the quit confirmation canvas and shows the cursor.
/// ExitPress and NoPress swap between that confirmation and the buttons, and the other handlers
/// load scenes or quit.
/// </summary>
public class StartMenu : MonoBehaviour
{

    public Canvas quitMenu;
    public Button startText;
    public Button exitText;
    public static bool showCursor;

    // Start is called before the first frame update
    void Start()
    {
        quitMenu = quitMenu.GetComponent<Canvas>();
        startText = startText.GetComponent<Button>();
        exitText = exitText.GetComponent<Button>();
        quitMenu.enabled = false;

        // This static is separate from MenuScript.showCursor; each menu sets its own before
        // applying it.
        showCursor = true;

        

            Cursor.visible = showCursor;

        
    }


    public void ExitPress()
    {
        quitMenu.enabled = true;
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
        // Starts at lvl_00, while MenuScript's StartLevel loads lvl_01.
        SceneManager.LoadScene("lvl_00");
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

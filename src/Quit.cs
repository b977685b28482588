using UnityEngine;

/// <summary>
/// Exposes doquit, which quits the application; Unity ignores this in the editor.
/// </summary>
public class Quit : MonoBehaviour
{
    public void doquit()
    {
        Application.Quit();
    }
}

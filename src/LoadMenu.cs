/*
 * Loads the menu, housing or character editor scene by name; each name must be in the build's
 * scene list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour
{
    public void MenuScene() => SceneManager.LoadScene("MainMenu");
    public void Housing() => SceneManager.LoadScene("Housing");

    public void CharCreator() => SceneManager.LoadScene("CharEditor");
}

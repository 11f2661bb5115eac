/*
 * Menu scene controls: plays the menu sound on start, loads the game scene, or quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    private void Start()
    {
        AudioManager.Instance.Play(Constants.MENU_SOUND);
    }

    public void LoadGame()
    {
        SceneManager.LoadScene(Constants.GAME_SCENE);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}

/*
 * Wires the five main-menu buttons to handlers that switch scenes or open an external web page.
 * New Game and Load Game both go to the loading scene. They differ only in the GameVar.LoadGame
 * flag they set, which the loading and game scenes read to choose between building a fresh map and
 * restoring the saved one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonMenu : MonoBehaviour
{
    public Button NewGameButton, LoadGameButton, SettingsButton, AboutButton, ScoresButton;

	// Use this for initialization
	void Start ()
    {
        NewGameButton.onClick.AddListener(NewGame);
        LoadGameButton.onClick.AddListener(LoadGame);
        SettingsButton.onClick.AddListener(Settings);
        AboutButton.onClick.AddListener(About);
        ScoresButton.onClick.AddListener(Scores);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void NewGame()
    {
        Debug.Log("Generating New Game");
        GameVar.LoadGame = false;
        SceneManager.LoadScene("LoadingScene");

    }
    void LoadGame()
    {
        Debug.Log("Loading Game");
        // If no save exists, the loading scene clears this flag again and generates a new map.
        GameVar.LoadGame = true;
        SceneManager.LoadScene("LoadingScene");
    }
    void Settings()
    {
        Debug.Log("Opeing Settings Menu");
        SceneManager.LoadScene("SettingsScene");
       
    }
    void About()
    {
        Debug.Log("Opening Website");
        Application.OpenURL("http://www.zalvara.example/polytown.html");
    }
    void Scores()
    {
        Debug.Log("Opening ScoresScene");
        SceneManager.LoadScene("ScoresScene");
    }
}

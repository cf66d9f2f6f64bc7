using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Attached to a scene's back button; returns to the main menu when clicked.
/// </summary>
public class BackToMenu : MonoBehaviour {

    public Button MenuButton;

    // Use this for initialization
    void Start () {
        MenuButton.onClick.AddListener(BackToMenu_);
    }

    // Update is called once per frame
    void Update () {
		
	}
    void BackToMenu_()
    {
        // The scene name must match a scene included in the build.
        SceneManager.LoadScene("MenuScene");
    }
}

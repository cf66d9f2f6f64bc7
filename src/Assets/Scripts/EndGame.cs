/*
 * Fills the end screen with the final score, income, population and money read from GameVar, and
 * returns to the main menu when the exit button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour {
    public Text EndGameText;
    public Button Exit;


	// Use this for initialization
	void Start ()
    {
        EndGameText.text = "score\n" + GameVar.score + "\nincome\n" + GameVar.income + "\npopulation\n" + GameVar.population + "\nMoney left over\n" + GameVar.money + "\n";
        Exit.onClick.AddListener(Exiter);
    }
	void Exiter()
    {
        SceneManager.LoadScene("MenuScene");
    }
}

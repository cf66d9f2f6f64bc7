/*
 * Advances the turn on each button click, adding income to money and saving while Turn stays below
 * GameVar.MaxTurns, which Start copies from the inspector. The click that reaches the limit loads
 * the end screen without paying income.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextTurn : MonoBehaviour
{
    public Button NextTurnBtn;
    public int maxTurns;

    // Use this for initialization
    void Start ()
    {
        NextTurnBtn.onClick.AddListener(NextTurn_);
        GameVar.MaxTurns = maxTurns;
	}

    void NextTurn_()
    {
        GameVar.Turn += 1;
        if(GameVar.Turn < GameVar.MaxTurns)
        {
            GameVar.money += GameVar.income;
            GameVar.Save();
        }
        else
        {
            SceneManager.LoadScene("EndGame");
        }
    }
}

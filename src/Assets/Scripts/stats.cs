/*
 * Shows population, money with income, score, turn and open jobs from GameVar every frame. When a
 * new game starts, Start resets these values and gives 100 money; after a load it keeps the
 * restored values. The turn limit shown comes from GameVar.MaxTurns.
 */
using UnityEngine;
using UnityEngine.UI;

public class stats : MonoBehaviour
{
    public Text PopText, MoneyText, LevelText, TurnText, JobsOpenText; 

	// Use this for initialization
	void Start ()
    {
        if (GameVar.LoadGame)
        {
            return;
        }
        GameVar.population = 0; 
        GameVar.money = 100;
        GameVar.income = 0; 
        GameVar.Turn = 0;
        GameVar.score = 0;
        GameVar.JobsOpen = 0;
	}

    // Update is called once per frame
    void Update ()
    {
        PopText.text = "Pop: " + GameVar.population.ToString();
        MoneyText.text = "$" + GameVar.money.ToString() + " ($" + GameVar.income.ToString() + "/turn)";
        LevelText.text = "Score: " + GameVar.score.ToString();
        TurnText.text = "Turn " + GameVar.Turn.ToString() + " of " + GameVar.MaxTurns.ToString();
        JobsOpenText.text = "Jobs Open: " + GameVar.JobsOpen.ToString(); 
	}
}

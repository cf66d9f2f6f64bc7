/*
 * Shows a description of the selected tile, rebuilt every frame from the code stored in
 * GameVar.MapArray at the selected grid position, and clears the text when nothing is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBar : MonoBehaviour
{
    public string TileType;
    public Text Info;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The lookup runs even when nothing is selected, using whatever GameVar.Selected last held
        // (zero by default), so MapArray must exist and the coordinates must lie inside the grid.
        TileType = GameVar.MapArray[Mathf.RoundToInt(GameVar.Selected.x)][Mathf.RoundToInt(GameVar.Selected.y)];

        if (GameVar.TileSelected)
        {
            if (TileType == "g")
            {
                Info.text = "Just some grass";
            }

            if (TileType == "fa")
            {
                Info.text = "Farm - Income: 10 employees: 10\nThey grow Corn, I think";
            }
            if (TileType == "ra")
            {
                Info.text = "Houses - Population: 10\nI wouldn't want to live here";
            }

            // All checks compare the same code and the codes differ, so at most one writes the
            // text. A selected code with no entry, such as water, leaves the previous text in
            // place.
            Inform("r2", "Big Houses - Population: 25", "The Bigger The Better");
            Inform("ra1", "Apartments - Population: 40", "They have to do their laundry in the red building");
            Inform("f2", "Big Farm - Income: 25 employees: 20", "They fixed the fence!");
            Inform("tm", "Textile Mill - Income: 50 employees: 30", "All the fabrics of the rainbow :)");
            Inform("cf", "Clothing Factory - Income: 100 employees: 20", "They make clothes");
            Inform("ca", "Castle", "the capital of PolyTown!");
            Inform("ma", "Mine - Income: 15 employees: 10", "get them rocks out of ther ground");
            Inform("m2", "Big Mine - Income: 30 employees: 20", "get them BIG rocks out of ther ground");
            Inform("or", "Refinery - Income: 40 employees: 15", "Makes the rocks pretty!");

        }
        else
        {
            Info.text = "";
        }
	}
    /// <summary>
    /// Writes both parts on separate lines only when key equals the current TileType.
    /// </summary>
    void Inform(string key, string First, string Second)
    {
        if (TileType == key)
        {
            Info.text = First + "\n" + Second;
        }
    }
}

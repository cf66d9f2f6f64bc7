/*
 * Offers up to three upgrades for the selected tile, labelling them each frame from its code, and
 * makes the purchase on click. A purchase checks money, and for some buildings a supply of other
 * buildings. It then destroys the objects at the tile, spawns the new prefab, writes the new code
 * into GameVar.MapArray and recounts population, income, open jobs and score over the whole map. A
 * failure plays an error sound and shows a warning that clears after about two seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class upgradeButtons : MonoBehaviour {
    public GameObject upgrader;
    public Button Button1, Button2, Button3;
    public Text Text1, Text2, Text3;
    public GameObject Farm, Houses, Farm2, Houses2, Appartments1, TextileMill, ClothingFactory, Mine, Mine2,Refinery;
    public string TileType;                                          
    Vector3 tilePos;             
    bool tileSelected;                   
    Vector2 selected;
    string[] FarmCodes, FarmNeeders, TextileMills, TextileMillNeeders, Mines, MineNeeders;               
    List<Collider> colliders = new List<Collider>();
    public List<Collider> GetColliders()
    {
        return colliders;
    }
    public AudioSource UpgradeSound, ErrorSound;
    public Text WarningText; 
    float Timer;
    int unemployed; 

    // Use this for initialization
    void Start () {
        texts("", "", "");
        Button1.onClick.AddListener(Button1Clicked);
        Button2.onClick.AddListener(Button2Clicked);
        Button3.onClick.AddListener(Button3Clicked);
        // Supply and demand lists for CountTiles. A code listed twice counts twice, so each big
        // farm or big mine supports two dependent buildings and a plain one supports one.
        FarmCodes = new string[] { "fa", "f2", "f2" };
        FarmNeeders = new string[] { "tm" };
        TextileMills = new string[] { "tm"};
        TextileMillNeeders = new string[] { "cf" };
        Mines = new string[] { "ma", "m2", "m2" };
        MineNeeders = new string[] { "or" };

    }

    // Update is called once per frame
    void Update ()
    {
        tileSelected = GameVar.TileSelected; 
        selected = GameVar.Selected;
        // TileType is captured once per frame. A purchase changes the map but not this field, so
        // later Shop calls in the same click still see the old code.
        TileType = GameVar.MapArray[Mathf.RoundToInt(GameVar.Selected.x)][Mathf.RoundToInt(GameVar.Selected.y)];
        // World position of the tile, using the same 2-unit spacing as islandBuilder.
        tilePos = new Vector3(GameVar.Selected.x *2, 0, GameVar.Selected.y *2);

        // The labels match the costs used by the button handlers. Codes with no upgrades, such as
        // f2, keep whatever labels were shown last.
        if (GameVar.TileSelected)
        {
            if (TileType == "g")
            {
               texts("farm\n$10", "houses\n$10", "Mine\n$15");
            }

            if (TileType == "fa")
            {
               texts("big farm\n$20", "Textile Mill\n$40","");
            }
            if (TileType == "ra")
            {
               texts("big houses\n$20", "Appartments\n$30", "");
            }
            if (TileType == "tm")
            {
               texts("Clothing Factory\n$70", "", ""); 
            }
            if (TileType == "ma")
            {
                texts("Big Mine\n$40", "refinery\n$70", "");
            }


        }
        else
        {
            texts("", "", "");
        }
        // StartTimer sets 2 seconds. Once the timer drops below zero, the warning is cleared every
        // frame until the next warning.
        if (Timer > 0)
        {
            Timer -= Time.deltaTime; 
        }
        if (Timer < 0)
        {
            WarningText.text = ""; 
        }
	}


    void Shop(string key, int cost, GameObject prefab, string newKey)
    {
        if (TileType == key)
        {
            // Money exactly equal to the cost is enough.
            if (GameVar.money == cost || GameVar.money > cost)
            {
                UpgradeSound.Play(); 
                GameVar.money -= cost;
                // The object moves to the tile and an overlap box with half extents of a third of
                // its scale finds what sits there. Everything found except upgrader is destroyed
                // before the new prefab is spawned in the same place.
                transform.position = tilePos;
                Collider[] colliders = Physics.OverlapBox(gameObject.transform.position, transform.localScale / 3, Quaternion.identity);
                int i = 0;
                while (i < colliders.Length)
                {
                    if (colliders[i].gameObject != upgrader)
                    {
                        Destroy(colliders[i].gameObject);
                    }
                    ++i;
                }
                Instantiate(prefab, transform.position, transform.rotation);
                // The map is updated before CalculateIncome so that the recount includes the new
                // building.
                GameVar.MapArray[Mathf.RoundToInt(GameVar.Selected.x)][Mathf.RoundToInt(GameVar.Selected.y)] = newKey;
                CalculateIncome();
            }
            else
            {
                ErrorSound.Play(); 
                WarningText.text = "insufficient funds";
                StartTimer(); 
            }
        }
    }

    void ShopIf(string key, int cost, GameObject prefab, string newKey, string[] neededkey, string[] needers, string NeededClass)
    {
        if (TileType == key)
        {
            if (GameVar.money == cost || GameVar.money > cost)
            {
                // Supply is counted before the tile changes. With two fa farms and no mill, 2 > 0
                // allows a textile mill. Afterwards one fa against one tm gives 1 > 1, so a second
                // mill is refused until another farm exists.
                if (CountTiles(GameVar.MapArray, neededkey) > CountTiles(GameVar.MapArray, needers))
                {
                    UpgradeSound.Play();
                    GameVar.money -= cost;
                    transform.position = tilePos;
                    Collider[] colliders = Physics.OverlapBox(gameObject.transform.position, transform.localScale / 3, Quaternion.identity);
                    int i = 0;
                    while (i < colliders.Length)
                    {
                        if (colliders[i].gameObject != upgrader)
                        {
                            Destroy(colliders[i].gameObject);
                        }
                        ++i;
                    }
                    Instantiate(prefab, transform.position, transform.rotation);
                    GameVar.MapArray[Mathf.RoundToInt(GameVar.Selected.x)][Mathf.RoundToInt(GameVar.Selected.y)] = newKey;
                    CalculateIncome();
                }
                else
                {
                    ErrorSound.Play();
                    WarningText.text = NeededClass + " needed";
                    StartTimer();
                }
            }
            else
            {
                ErrorSound.Play();
                WarningText.text = "insufficient funds";
                StartTimer();
            }
        }
    }
    void texts(string s1, string s2, string s3)
    {
        Text1.text = s1;
        Text2.text = s2;
        Text3.text = s3;
    }

    void StartTimer()
    {
        Timer = 2f; 
    }

    /// <summary>
    /// Population is summed first because it becomes the workforce for the workplace pass.
    /// </summary>
    void CalculateIncome()
    {
        // Score is not reset, so each recount adds the current population and staffed income to it
        // again.
        GameVar.income = 0;
        GameVar.population = 0;
        GameVar.JobsOpen = 0; 
      
        for (int i = 0; i < GameVar.Length; i++)
        {
            for (int j = 0; j < GameVar.Width; j++)
            {
                CalcCostR("ra", 10, i, j);
                CalcCostR("ra1", 40, i, j);
                CalcCostR("r2", 25, i, j);
            }
        }
        // Workplaces are staffed in scan order, row by row. With one ra (population 10), an fa
        // found first is staffed and earns 10; a later f2 finds nobody left and earns nothing, yet
        // JobsOpen counts both, giving 30.
        unemployed = GameVar.population; 
        for (int i = 0; i < GameVar.Length; i++)
        {
            for (int j = 0; j < GameVar.Width; j++)
            {
                CalcCostF("fa", 10, 10, i, j);
                CalcCostF("f2", 25, 20, i, j);
                CalcCostF("tm", 50, 30, i, j);
                CalcCostF("cf", 100, 20, i, j);
                CalcCostF("ma", 15, 10, i, j);
                CalcCostF("m2", 30, 20, i, j);
                CalcCostF("or", 40, 15, i, j);
            }
        }
    }

    void CalcCostR(string key, int price, int i, int j)
    {
        if (GameVar.MapArray[i][j] == key)
        {
            GameVar.population += price;
            GameVar.score += price; 
        }
    }

    void CalcCostF(string key, int price, int workers, int i, int j)
    {                                         
        if (GameVar.MapArray[i][j] == key)
        {
            // A building is staffed fully or not at all.
            if (unemployed > workers || unemployed == workers)
            {
                GameVar.income += price;
                GameVar.score += price; 
                unemployed -= workers; 
            }
            // Added whether or not the building is staffed.
            GameVar.JobsOpen += workers;                         
        }
    }

    /// <summary>
    /// Adds one for each entry in key that a cell matches, so duplicate entries count that cell
    /// more than once. It scans the first Length rows and Width columns.
    /// </summary>
    int CountTiles(string[][] data, string[] key)
    {
        int res = 0; 
        for (int i = 0; i < GameVar.Length; i++)
        {
            for (int j = 0; j < GameVar.Width; j++)
            {
                for (int o = 0; o < key.Length; o++)
                {
                    if (data[i][j] == key[o])
                    {
                        res += 1;
                    }
                }
            }
        }
        return res;
    }


    /// <summary>
    /// Each call tests its own key against the frame's TileType. The keys differ, so one click
    /// makes at most one purchase.
    /// </summary>
    void Button1Clicked()
    {
        Shop("g", 10, Farm, "fa");
        Shop("fa", 20, Farm2, "f2");
        Shop("ra", 20, Houses2, "r2");
        ShopIf("tm", 70, ClothingFactory, "cf", TextileMills, TextileMillNeeders, "Textile Mill");
        Shop("ma", 40, Mine2, "m2"); 
        Debug.Log("b1");
    }
    void Button2Clicked()
    {
        Shop("g", 10, Houses, "ra");
        Shop("ra", 30, Appartments1, "ra1");
        ShopIf("fa", 40, TextileMill, "tm", FarmCodes, FarmNeeders, "Farm");
        ShopIf("ma", 70, Refinery, "or", Mines, MineNeeders, "Mine");
        Debug.Log("b2");
    }
    void Button3Clicked()
    {
        Debug.Log("b3");
        Shop("g", 15, Mine, "ma");
    }
}

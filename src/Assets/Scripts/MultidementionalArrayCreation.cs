/*
 * Builds a new random island map, or goes straight to the game scene when a saved game was
 * requested and exists. The map starts as all water with one grass cell in the centre. Grass then
 * grows outward for Iterations generations, water cells mostly surrounded by grass are filled, and
 * the castle is placed with grass on its four sides. The finished grid goes into GameVar.MapArray,
 * Length and Width, which islandBuilder reads to spawn tiles.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MultidementionalArrayCreation : MonoBehaviour {
    public Text DisplayText;
    public int Length = 20;
    public int Width = 20;
    public bool GoToGameWhenDone;
    public int Iterations;
    string[][] array;
    string[][] EdditedArray;


    // Use this for initialization
    void Start () {
        // Load runs only when loading was requested. If no save exists, the flag becomes false, so
        // a new map is generated and the game scene's stats start fresh.
        GameVar.LoadGame = GameVar.LoadGame && GameVar.Load();
        if (GameVar.LoadGame)
        {
            SceneManager.LoadScene("Game");
            return;
        }
        GameVar.Length = Length;
        GameVar.Width = Width; 
        DisplayText.text = "Building base world";
        // The first index runs over Length and the second over Width, matching how MapArray[x][y]
        // is read elsewhere.
        array = new string[Length][];
        for (int i = 0; i < Length; i++)
        {
            array[i] = new string[Width];
        }
        for (int i = 0; i < Length; i++)
        {
            for (int j = 0; j < Width; j++)
            {
                array[i][j] = "wa";
            }
        }
        DisplayText.text = "Building Second World";
        EdditedArray = new string[Length][];
        for (int i = 0; i < Length; i++)
        {
            EdditedArray[i] = new string[Width];
        }
        for (int i = 0; i < Length; i++)
        {
            for (int j = 0; j < Width; j++)
            {
                EdditedArray[i][j] = "wa";
            }
        }
        DisplayText.text = "adding base island";
        // Integer division picks the centre, so a 20 by 20 map gets cell (10, 10). RoundToInt has
        // no effect on an int.
        array[Mathf.RoundToInt(Length/2)][Mathf.RoundToInt(Width /2)] = "g"; 
        DisplayText.text = "generating Island"; 
        // Each grass cell whose four neighbours all lie inside the grid turns each neighbour to
        // grass with a one in two chance. Border cells are skipped so that i±1 and j±1 stay in
        // range. With Iterations at 0, only the centre cell and the fill step below remain.
        for (int o = 0; o < Iterations; o++)
        {
            DisplayText.text = "Generation " + (o + 1).ToString();
            for (int i = 0; i < Length; i++)
            {
                if (i != Length - 1 && i != 0)
                {
                    for (int j = 0; j < Width; j++)
                    {
                        if (j != Width - 1 && j != 0)
                        {
                            if (array[i][j] == "g")
                            {
                                if (Random.Range(0,2) == 1)
                                {
                                    EdditedArray[i-1][j] = "g"; 
                                }
                                if(Random.Range(0, 2) == 1)
                                {
                                    EdditedArray[i+1][j] = "g"; 
                                }
                                if(Random.Range(0, 2) == 1)
                                {
                                    EdditedArray[i][j-1] = "g"; 
                                }
                                if (Random.Range(0, 2) == 1)
                                {
                                    EdditedArray[i][j+1] = "g"; 
                                }
                                EdditedArray[i][j] = "g";
                            }
                        }
                    }
                }
            }
            // From here on both fields refer to the same arrays. In later generations, grass added
            // during a pass is seen by cells scanned later in that pass and can spread again
            // before the pass ends.
            array = EdditedArray; 
        }

        // Fills interior water cells that have three or four grass neighbours. For example, water
        // with grass above, below and to the left becomes grass. The grid is updated in place, so
        // a filled cell counts as grass for cells checked after it.
        EdditedArray = array;
        for (int i = 0; i < Length; i++)
        {
            if (i != Length - 1 && i != 0)
            {
                for (int j = 0; j < Width; j++)
                {
                    if (j != Width - 1 && j != 0)
                    {
                        if (array[i][j] == "wa")
                        {
                            int res = 0;
                            res += (array[i - 1][j] == "g" ? 1 : 0);
                            res += (array[i + 1][j] == "g" ? 1 : 0);
                            res += (array[i][j + 1] == "g" ? 1 : 0);
                            res += (array[i][j - 1] == "g" ? 1 : 0);
                            if (res == 3 || res == 4)
                            {
                                EdditedArray[i][j] = "g";
                            }
                        }
                    }
                }
            }
        }
        array = EdditedArray;

        // The castle overwrites the centre and its four neighbours are forced to grass, whatever
        // growth produced. The map needs at least three cells each way for these indices.
        array[Mathf.RoundToInt(Length / 2)][Mathf.RoundToInt(Width / 2)] = "ca";
        array[Mathf.RoundToInt(Length / 2) - 1][Mathf.RoundToInt(Width / 2)] = "g";
        array[Mathf.RoundToInt(Length / 2) + 1][Mathf.RoundToInt(Width / 2)] = "g";
        array[Mathf.RoundToInt(Length / 2)][Mathf.RoundToInt(Width / 2) + 1] = "g";
        array[Mathf.RoundToInt(Length / 2)][Mathf.RoundToInt(Width / 2) - 1] = "g";

        GameVar.MapArray = array; 
        // When this is off, the map is still stored in GameVar but this scene stays loaded.
        if (GoToGameWhenDone == true)
        {
            DisplayText.text = "Loading Game in";
            SceneManager.LoadScene("Game");
        }


	}
}

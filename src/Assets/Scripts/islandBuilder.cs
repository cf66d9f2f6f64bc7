/*
 * Spawns one prefab per map cell at start, chosen by the cell's code in GameVar.MapArray. The
 * object's own transform serves as a cursor: it moves 2 units in z per column and 2 in x per row,
 * so cell (i, j) lands at (2i, 0, 2j). Tile selection divides by this same spacing, and the
 * selection ring and upgrades multiply by it.
 */
using UnityEngine;

public class islandBuilder : MonoBehaviour {
    public GameObject Grass, Water, Castle, SmallHouses, Farm;
    public GameObject Farm2, Houses2, Appartments1, TextileMill, ClothingFactory, Mine, Mine2, Refinery;



    // Use this for initialization
    void Start ()
    {
        // The cursor must start at the origin for spawned tiles to line up with those grid
        // coordinates.
        transform.position = new Vector3(0,0,0); 
		
        for (int i = 0; i < GameVar.Length; i++)
        {
            for (int j= 0; j < GameVar.Width; j++)
            {
                if (GameVar.MapArray[i][j] == "wa")
                {
                    Instantiate(Water, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "g")
                {
                    Instantiate(Grass, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "ca")
                {
                    Instantiate(Castle, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "fa")
                {
                    Instantiate(Farm, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "ra")
                {
                    Instantiate(SmallHouses, transform.position, transform.rotation);
                }
                // The codes h and i also spawn water.
                if (GameVar.MapArray[i][j] == "h")
                {
                    Instantiate(Water, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "i")
                {
                    Instantiate(Water, transform.position, transform.rotation);
                }
                // A code matching none of these checks spawns nothing at that cell.
                Draw("f2", Farm2, i, j);
                Draw("r2", Houses2, i, j);
                Draw("ra1", Appartments1, i, j);
                Draw("tm", TextileMill, i, j);
                Draw("cf", ClothingFactory, i, j);
                Draw("ma", Mine, i, j);
                Draw("m2", Mine2, i, j);
                Draw("or", Refinery, i, j);
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 2);

            }
            // z returns to 0 and x advances. On a 20 by 20 map the last tile sits at (38, 0, 38).
            transform.position = new Vector3(transform.position.x + 2, transform.position.y, 0);
        }
    }	
    /// <summary>
    /// Spawns at the current cursor, so it must run before the z step.
    /// </summary>
    void Draw(string key, GameObject prefab, int i, int j)
    {
        if (GameVar.MapArray[i][j] == key)
        {
            Instantiate(prefab, transform.position, transform.rotation);
        }
    }
	// Update is called once per frame
	void Update ()
    {
        
    }
}

using UnityEngine;

public class islandBuilder : MonoBehaviour {
    public GameObject Grass, Water, Castle, SmallHouses, Farm;



    // Use this for initialization
    void Start ()
    {
        transform.position = new Vector3(0,0,0); 
		
        for (int i = 0; i < GameVar.Length; i++)
        {
            for (int j= 0; j < GameVar.Width; j++)
            {
                if (GameVar.MapArray[i][j] == "wa")
                {
                    GameObject OBJ = Instantiate(Water, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "g")
                {
                    GameObject OBJ = Instantiate(Grass, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "ca")
                {
                    GameObject OBJ = Instantiate(Castle, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "fa")
                {
                    GameObject OBJ = Instantiate(Farm, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "ra")
                {
                    GameObject OBJ = Instantiate(SmallHouses, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "h")
                {
                    GameObject OBJ = Instantiate(Water, transform.position, transform.rotation);
                }
                if (GameVar.MapArray[i][j] == "i")
                {
                    GameObject OBJ = Instantiate(Water, transform.position, transform.rotation);
                }
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 2);

            }
            transform.position = new Vector3(transform.position.x + 2, transform.position.y, 0);
        }
    }	
	// Update is called once per frame
	void Update ()
    {
        
    }
}

/*
 * Attached to each tile, it marks the tile selected when a click is released on it and, while
 * selected, publishes its grid cell to GameVar. A mouse press outside panels first clears every
 * tile's flag.
 */
using UnityEngine;

public class SelectTile : MonoBehaviour
{
    bool Selected;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonDown(0) && GameVar.MouseOnPanel == false)
        {
            Selected = false;
            GameVar.TileSelected = false;
        }

        if (Selected == true)
        {
            // Tiles sit 2 units apart, so a tile at x 6, z 8 reports cell (3, 4).
            GameVar.Selected = new Vector2(transform.position.x / 2, transform.position.z/2);
            GameVar.TileSelected = true; 
        }
    }

    void OnMouseUpAsButton()
    {
        Selected = true;
        Debug.Log("clicked");
    }
}

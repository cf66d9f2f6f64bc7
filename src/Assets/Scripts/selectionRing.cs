/*
 * Moves a ring onto the selected tile and plays a sound once per selection; soundplayed stops it
 * repeating every frame. When nothing is selected, the flag resets and the ring moves far out of
 * view.
 */
using UnityEngine;

public class selectionRing : MonoBehaviour
{
    public Vector2 Selected;
    public AudioSource SelectSound; 
    bool soundplayed = false; 
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (GameVar.TileSelected == true)
        {
            // Grid coordinates are doubled to match the 2-unit tile spacing.
            transform.position = new Vector3(GameVar.Selected.x*2, 0, GameVar.Selected.y*2);
            Selected = GameVar.Selected;

            if (soundplayed == false)
            {
                SelectSound.Play(); 
            }
            soundplayed = true; 
        }
        else
        {
            soundplayed = false; 
            transform.position = new Vector3(-1000, 1000, 1000);
        }
    }
}

/*
 * Pans the camera over the ground plane from GameVar.TouchDist and sets its height from a slider.
 * The movement is scaled by Sensitivity, frame time and Height/20, so at height 40 it moves twice
 * as far as at 20.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraPos : MonoBehaviour {
    public Slider HeightSlider;
    public float Height, Sensitivity; 



	// Use this for initialization
	void Start () {


    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = new Vector3(transform.position.x - ((GameVar.TouchDist.x - GameVar.TouchDist.y) * Sensitivity * Time.deltaTime * Height /20), Height,
                                              transform.position.z - ((GameVar.TouchDist.y + GameVar.TouchDist.x) * Sensitivity * Time.deltaTime * Height /20));
        // Read after the move, so each frame's movement uses the previous frame's slider value.
        Height = HeightSlider.value;
	}
}

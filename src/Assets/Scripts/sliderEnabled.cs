using UnityEngine;

public class sliderEnabled : MonoBehaviour {
    public GameObject HeightSlider; 

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		// The setting on means the slider is hidden.
		if (Settings.HeightSlider)
        {
            HeightSlider.SetActive(false); 
        }
        else
        {
            HeightSlider.SetActive(true);
        }
	}
}

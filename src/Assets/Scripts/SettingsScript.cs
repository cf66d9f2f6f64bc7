using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {
    public Toggle Setting1;

	// Update is called once per frame
	void Update ()
    {
        // Copied every frame while the settings scene is open, so the toggle takes effect at once.
        Settings.HeightSlider = Setting1.isOn; 
	}
}

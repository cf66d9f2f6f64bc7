using UnityEngine;


//this class holds the changable vars for settings
// this class holds static data so can be changed in other scripts
public class Settings : MonoBehaviour {
    /// <summary>
    /// Static so the value survives scene loads. When true, sliderEnabled hides the camera height
    /// slider.
    /// </summary>
    public static bool HeightSlider; 
}

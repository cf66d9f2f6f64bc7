using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Copies Loaded into the slider every frame; Loaded is expected to be set from outside.
/// </summary>
public class LoadingBarTest : MonoBehaviour
{
    public Slider LoadingBar;
    public float Loaded; 

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        LoadingBar.value = Loaded; 
	}
}

using UnityEngine;

public class eactivateOnPlay : MonoBehaviour
{
    public GameObject Island;

    // Use this for initialization
    void Start ()
    {
        Island.SetActive(false);
    }
}

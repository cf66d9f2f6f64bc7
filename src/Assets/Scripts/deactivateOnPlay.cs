using UnityEngine;

public class deactivateOnPlay : MonoBehaviour
{
    /// <summary>
    /// Player.Add fills this with the object named Island, making one if none exists.
    /// </summary>
    public GameObject Island;

    // Use this for initialization
    void Start ()
    {
        Island.SetActive(false);
    }
}

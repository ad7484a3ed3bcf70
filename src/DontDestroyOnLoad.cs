using UnityEngine;

/// <summary>
/// This component holds no code of its own, so attaching it changes nothing.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

/// <summary>
/// One music plays across scene loads: a copy that finds another already there removes itself.
/// </summary>
public class CH_Music : MonoBehaviour
{
    void Awake()
    {
        if (FindObjectsOfType<CH_Music>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        GetComponent<AudioSource>().Play();
    }
}

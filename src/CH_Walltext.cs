using UnityEngine;

public class CH_Walltext : MonoBehaviour {

    public Texture2D texTr, texEng;

    Renderer rend;

	// Use this for initialization
	void Start ()
    {
        rend = GetComponent<Renderer>();
        rend.material.SetTexture("_MainTex", (A_Language.IsEnglish()) ? texEng : texTr);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// The renderer is fetched again so this works even if it is called before Start has run.
    /// </summary>
    public void ChangeTexture()
    {
        rend = GetComponent<Renderer>();
        rend.material.SetTexture("_MainTex", (A_Language.IsEnglish()) ? texEng : texTr);
    }
}

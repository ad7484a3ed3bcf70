using UnityEngine;

public class CH_Key : MonoBehaviour
{
	public AudioSource audioSource;
	public GameObject renderObject;

	CH_GameManager gm;

	void Start()
	{
		gm = FindObjectOfType<CH_GameManager>();
	}

	void GetPickedUp()
	{
		// Hidden render object marks an already-picked key, preventing a second report.
		if (!renderObject.activeSelf) {
			return;
		}

		gm.ReportKeyPick();
		audioSource.Play();
		renderObject.SetActive(false);
		// Delay lets the pickup sound finish.
		DestroyObject(gameObject, 1.044f); //key.wav'in uzunluğu kadar
	}

	// Update is called once per frame
	void Update()
	{
		if (gm.IsGameMobile()) {
			return;
		}

		if (!Input.GetButtonDown("Fire1")) {
			return;
		}

		// Squared distance, so 3.5 means about 1.87 units.
		if ((gm.player.transform.position - transform.position).sqrMagnitude >= 3.5f) {
			return;
		}

		GetPickedUp();
	}

	void OnMouseDown()
	{
		// Keyboard & mouse picks up only through the reach check in Update.
		if (gm.IsGameMobile()) {
			GetPickedUp();
		}
	}
}

/*
 * Spins the target about its z axis at fRotationSpeed degrees per second while matching the
 * player's yaw each frame. When clicked, it reports itself to gm.
 */
using UnityEngine;

public class CH_Target : MonoBehaviour
{
    CH_GameManager gm;
    CH_Player player;

    float yRot;
    float zRot;

    private static float fRotationSpeed = 90f; //Target Rotation Speed

    // Use this for initialization
    void Start ()
    {
        gm = FindObjectOfType<CH_GameManager>();
        player = FindObjectOfType<CH_Player>();

        zRot = transform.localEulerAngles.z;
    }
	

	void Update ()
    {
        if(player == null)
        {
            player = FindObjectOfType<CH_Player>();
        }

        yRot = player.transform.localEulerAngles.y;
        zRot += fRotationSpeed * Time.deltaTime;
        // Keeps the angle below 360: for example, 359 + 90 × 0.02 = 360.8 becomes 0.8.
        zRot = zRot % 360;
        transform.rotation = (Quaternion.Euler(0, yRot, zRot));
	}

    private void OnMouseDown()
    {
        gm.ReportTargetTouch(this);
    }
}

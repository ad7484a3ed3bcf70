/*
 * Turns the object with mouse motion, scaled by sensitivityX and sensitivityY, in one of three
 * axis modes. It disables itself on mobile in Start and does nothing while gm reports the game
 * paused, the player dead or the game over.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    private CH_GameManager gm;
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    /// <summary>
    /// Pitch is accumulated here and clamped between minimumY and maximumY, not read back from the
    /// Euler angles. For example, 58 + 0.2 × 15 = 61 becomes 60.
    /// </summary>
    float rotationY = 0F;

    void Update()
    {
        if(gm.bIsGamePaused || gm.bIsPlayerDead || gm.bIsGameOver)
        {
            return;
        }

        if (axes == RotationAxes.MouseXAndY)
        {
            float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

            rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            // Pitch is negated because a positive x rotation tips the view down; yaw has no bound.
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
        }
        else if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
        }
        else
        {
            rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }
    }

    void Start()
    {
        gm = FindObjectOfType<CH_GameManager>();
        if(gm.IsGameMobile())
        {
            enabled = false;
        }
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
}

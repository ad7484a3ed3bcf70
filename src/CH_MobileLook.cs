/*
 * Turns pointer drags into camera look on mobile. Each frame while the primary button is held, the
 * pixel movement since the previous frame becomes yaw and pitch on this transform. The component
 * turns itself off when the game manager reports a non-mobile game. bIsSliding is public and true
 * while a drag is in progress.
 */
using UnityEngine;

public class CH_MobileLook : MonoBehaviour 
{
    CH_GameManager gm;

    Vector3 vPrevPos;

    float yRotation;
    float xRotation;

    public bool bIsSliding;

    float PixelToDegree(float pixel)
    {
        // A drag across the full screen width is 360 degrees, so on a 1920 pixel wide screen 480
        // pixels gives 90 degrees. Vertical movement uses the same width-based scale.
        return (pixel * 360) / Screen.width;
    }

    void Start ()
    {
        gm = FindObjectOfType<CH_GameManager>();

        if (!gm.IsGameMobile())
        {
            enabled = false;
        }

        vPrevPos = Input.mousePosition;

        xRotation = transform.localEulerAngles.y;
        // DeltaAngle maps the stored x angle into -180..180, so 350 reads as -10 and is negated to
        // 10. This matches the -yRotation applied when looking.
        yRotation = -Mathf.DeltaAngle(0, transform.localEulerAngles.x);
    }
	
	void Update () 
    {
        // Pausing or dying freezes the view, but a release then still ends the slide.
        if (gm.bIsGamePaused || gm.bIsPlayerDead)
        {
            if (Input.GetMouseButtonUp(0))
            {
                bIsSliding = false;
            }
            return;
        }

        if (!bIsSliding)
        {
            if (Input.GetMouseButtonDown(0))
            {
                bIsSliding = true;
                vPrevPos = Input.mousePosition;
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                bIsSliding = false;
                vPrevPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                float deltaXInPixel = Input.mousePosition.x - vPrevPos.x;
                float deltaYInPixel = Input.mousePosition.y - vPrevPos.y;

                float deltaXInDegree = PixelToDegree(deltaXInPixel);
                float deltaYInDegree = PixelToDegree(deltaYInPixel);

                xRotation += deltaXInDegree;
                yRotation += deltaYInDegree;

                // Pitch is held within 50 degrees up or down, while yaw is unbounded.
                yRotation = Mathf.Clamp(yRotation, -50, 50);

                transform.localEulerAngles = new Vector3(-yRotation, xRotation, 0);

                // Updating the previous position every frame makes each delta per frame rather
                // than measured from the drag start.
                vPrevPos = Input.mousePosition;
            }
        }
	}
}

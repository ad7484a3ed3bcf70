/*
 * Walks the player across the ground toward a chosen CH_Target, reports clown trigger overlaps to
 * the game manager and turns the body into a falling physics object on death. Awake destroys the
 * object when its bIsForMobile flag does not match gm.IsGameMobile(), so only the matching variant
 * stays.
 */
using UnityEngine;

public class CH_Player : MonoBehaviour
{
    public float fWalkSpeed = 2f;

    CH_GameManager gm;

    CH_PlayerSoundManager playerSoundManager;

    CH_Target target;

    public bool bIsMovingToTarget;
    public bool bIsForMobile;

    CapsuleCollider capsuleCollider;
    SphereCollider sphereCollider;
    CharacterController characterController;

    /// <summary>
    /// Spins the body at 1 rad/s about y and hands it to gravity. It then swaps the colliders and
    /// disables this script so that Update stops moving it.
    /// </summary>
    public void Die()
    {
        playerSoundManager.PlayStabSound();
        Rigidbody rig = GetComponent<Rigidbody>();
        rig.angularVelocity = new Vector3(0, 1, 0);
        rig.isKinematic = false;
        rig.useGravity = true;
        capsuleCollider.enabled = false;

        if (sphereCollider != null)
        {
            sphereCollider.enabled = true;
        }

        if(characterController != null)
        {
            characterController.enabled = false;
        }

        enabled = false;
    }

    private void Awake()
    {
        gm = FindObjectOfType<CH_GameManager>();

        // A player built for the other platform removes itself here.
        if (gm.IsGameMobile() != bIsForMobile)
        {
            Destroy(gameObject);
        }

    }

    // Use this for initialization
    void Start ()
    {
        capsuleCollider = GetComponent<CapsuleCollider>();
        sphereCollider = GetComponent<SphereCollider>();
        characterController = GetComponent<CharacterController>();

        // Only the capsule collider is active while the player is alive; Die swaps it for the
        // sphere.
        if(sphereCollider!= null)
        {
            sphereCollider.enabled = false;
        }
        playerSoundManager = GetComponent<CH_PlayerSoundManager>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Falls back to any CH_PlayerSoundManager in the scene when this object has none.
        if(playerSoundManager == null)
        {
            playerSoundManager = FindObjectOfType<CH_PlayerSoundManager>();
        }

        // Walking pauses while the pistol is drawn and carries on once it is not, since
        // bIsMovingToTarget stays set.
        if (bIsMovingToTarget && gm.bIsPistolDrawn == false)
        {
            Vector3 dif = target.transform.position - transform.position;
            dif.y = 0;

            // Stops once the remaining horizontal distance fits in one frame's step, without
            // covering it. At speed 2 and 0.02 s per frame the step is 0.04, so a gap of 0.03 is
            // left as it is.
            if(dif.magnitude <= fWalkSpeed*Time.deltaTime)
            {
                bIsMovingToTarget = false;
                return;
            }

            dif.Normalize();

            transform.position += dif * fWalkSpeed * Time.deltaTime;
        }
	}

    /// <summary>
    /// The previous target is shown again and the new one is hidden while the player walks to it.
    /// </summary>
    public void StartMovingToTarget(CH_Target _newTarget)
    {
        if(target != null)
        {
            target.gameObject.SetActive(true);
        }

        target = _newTarget;
        target.gameObject.SetActive(false);
        bIsMovingToTarget = true;
    }

    private void OnTriggerStay(Collider other)
    {
        // GetClownIdFromName gives -1 for names that are not clowns. A clown is marked visible on
        // every stay callback while it overlaps and hidden on exit.
        int cId = gm.GetClownIdFromName(other.name);

        if(cId != -1)
        {
            gm.SetClownVisibility(cId, true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        int cId = gm.GetClownIdFromName(other.name);

        if (cId != -1)
        {
            gm.SetClownVisibility(cId, false);
        }
    }
}

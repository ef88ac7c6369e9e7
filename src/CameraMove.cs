using UnityEngine;
using System;

public class CameraMove : MonoBehaviour
{
    public GameObject playerObject;
    /// <summary>
    /// Added to the lerp factor every FixedUpdate, so 0.2 reaches the target in 5 physics steps.
    /// </summary>
    public float cameraTrackingSpeed = 0.2f;//0.2f

    private Vector3 lastTargetPosition = Vector3.zero;
    private Vector3 currTargetPosition = Vector3.zero;
    private float currLerpDistance;
    public float offsetX = 1.5f;
    FloatingPlayer2dController playerCntr;
    // Use this for initialization

    // Moves this gameObject along with the playerObject.
    void Start()
    {
        Vector3 tempPlayerPos = playerObject.transform.position;
        Vector3 tempThisPos = transform.position;
        // The camera starts offsetX to the right of the player but keeps its own Y and Z, so it
        // follows horizontally only.
        Vector3 tempPos = new Vector2(tempPlayerPos.x + offsetX, tempPlayerPos.y);
        playerCntr = playerObject.GetComponent<FloatingPlayer2dController>();
        tempPos.z = tempThisPos.z;//Add the Z back in.
        tempPos.y = tempThisPos.y;
        lastTargetPosition = tempPos;
        currTargetPosition = tempPos;
        // Starting at 1 makes the first Lerp sit exactly on the target instead of sliding in.
        currLerpDistance = 1.0f;
    }

    // Math is performed in FixedUpdate, tracking the player only while it moves.
    void FixedUpdate()
    {
        if (playerCntr.heroIsMoving)
        {
            trackPlayer();
        }

        // The factor keeps growing past 1; Vector3.Lerp clamps it, so the camera rests on the
        // target.
        currLerpDistance += cameraTrackingSpeed;
        transform.position = Vector3.Lerp(lastTargetPosition, currTargetPosition, currLerpDistance);
    }

    // Updates the target in relation to the player if needed.
    void trackPlayer()
    {
        Vector3 tempThisPos = transform.position;
        Vector3 tempPlayerPos = new Vector2(playerObject.transform.position.x, playerObject.transform.position.y);
        //if current position == target position
        if (tempThisPos.x == tempPlayerPos.x && tempThisPos.y == tempPlayerPos.y)
        {
            currLerpDistance = 1;
            lastTargetPosition = tempThisPos;
            currTargetPosition = tempThisPos;
            return;
        }
        // Each step while the hero moves restarts the lerp from the current position, giving a
        // smoothed chase rather than a fixed glide.
        currLerpDistance = 0; //Reset lerp distance.
        lastTargetPosition = tempThisPos;
        currTargetPosition = new Vector2(tempPlayerPos.x + offsetX, tempPlayerPos.y);
        currTargetPosition.z = tempThisPos.z;//Keep this gameObject in the same Z space.
        // The Y is overwritten with the camera's own Y, so vertical player movement is ignored.
        currTargetPosition.y = tempThisPos.y;
    }

    /// <summary>
    /// Freezes the camera where it is by making the start and target the same.
    /// </summary>
    void stopTrackingPlayer()
    {
        Vector3 tempThisPos = transform.position;
        currTargetPosition = tempThisPos;
        lastTargetPosition = tempThisPos;
        currLerpDistance = 1;
    }

}

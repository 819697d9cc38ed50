/*
 * Moves the camera smoothly toward one of three target transforms plus an offset. The target is
 * picked each frame from MidLevelManager flags: upgrades beats lobby, lobby beats workshop, and
 * with no flag set the middle target is used.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform Target;
    public Transform TargetLeft;
    public Transform TargetMiddle;
    public Transform TargetRight;

    public float SmoothSpeed = 10f;
    public Vector3 offset;
    public MidLevelManager Manager;

    private void LateUpdate()
    {
        Vector3 desiredPos = Target.position + offset;
        // The lerp fraction is SmoothSpeed × deltaTime. At 10 and 60 fps each frame closes about
        // 17% of the gap, and Lerp clamps any fraction above 1, which snaps the camera to the
        // target.
        Vector3 smoothedPos = Vector3.Lerp(transform.position, desiredPos, SmoothSpeed * Time.deltaTime);
        transform.position = smoothedPos;    
    }

    private void Update()
    {
        Target = TargetMiddle;
        if (Manager.MoveWorkShop == true)
        {
            Target = TargetLeft;
        }
        if (Manager.MoveLobby == true)
        {
            Target = TargetMiddle;
        }
        if(Manager.MoveUpgrades == true)
        {
            Target = TargetRight;
        }
    }
}

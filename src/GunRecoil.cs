using UnityEngine;

/// <summary>
/// On the gun: Fire kicks it back by a local offset, and each frame it eases back to where it
/// rests. Only the kick is added to and taken from the position, so a gun that is moved or
/// reparented keeps its new place.
/// </summary>
public class GunRecoil : MonoBehaviour
{
    public float kickDistance = 0.15f;
    public float returnSpeed = 10f;
    Vector3 kick;

    public void Fire()
    {
        SetKick(transform.localRotation * Vector3.back * kickDistance);
    }

    void Update()
    {
        SetKick(Vector3.Lerp(kick, Vector3.zero, returnSpeed * Time.deltaTime));
    }

    void SetKick(Vector3 newKick)
    {
        transform.localPosition += newKick - kick;
        kick = newKick;
    }
}

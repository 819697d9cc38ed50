using UnityEngine;

/// <summary>
/// On the player's camera: the mouse turns the player about y and pitches the camera, within
/// 90 degrees up or down. PowerUpManager sets mouseSensitivity from the settings.
/// </summary>
public class MouseLook : MonoBehaviour
{
    public float mouseSensitivity = 140f;
    public Transform playerBody;
    float xRotation = 0f;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        playerBody.Rotate(Vector3.up * mouseX);
    }
}

// Stand-in for the MouseLook script of Unity's Standard Assets: turns its object about the vertical axis with the mouse.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15F;

    void Update()
    {
        // Mouse Y is ignored, unlike the Standard Assets script's default mode.
        transform.eulerAngles.y += Input.GetAxis("Mouse X") * sensitivityX;
    }
}

using UnityEngine;


public class light : MonoBehaviour
{
    /// <summary>
    /// При нажатии кнопки мыши на игровой сцене объекта light, происходит увеличение объекта до "11"
    /// </summary>
    public Light l;
    void Start()
    {
        l.range = 0;
    }

    void Update()
    {
        // The range is 11 only while the left button is held, and 0 otherwise, so the light
        // reaches nothing.
        if (Input.GetMouseButton(0))
        {
            l.range = 11;
        }
        else
        {
            l.range = 0;
        }
    }
}

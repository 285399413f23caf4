using UnityEngine;

/// <summary>
/// On-screen steering wheel at the lower left. While button 0 holds it, the wheel follows the
/// pointer around its centre; released, it goes back to 0.
/// </summary>
public class Direction : MonoBehaviour
{
    public Texture2D wheelTexture;
    public float maxAngle = 90f;

    // The wheel's square in the 480×320 reference layout.
    Rect area = new Rect(10f, 190f, 120f, 120f);
    float angle;

    void OnGUI()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1.0f));

        // The pointer, in screen pixels with y up, taken into the reference layout with y down.
        Vector3 pointer = new Vector3(Input.mousePosition.x * 480.0f / Screen.width, (Screen.height - Input.mousePosition.y) * 320.0f / Screen.height, 0f);

        // 0 with the pointer straight above the centre, positive toward the left.
        if (Input.GetMouseButton(0) && area.Contains(pointer))
            angle = Mathf.Clamp(Mathf.Atan2(area.x + area.width / 2 - pointer.x, area.y + area.height / 2 - pointer.y) * Mathf.Rad2Deg, -maxAngle, maxAngle);
        else if (!Input.GetMouseButton(0))
            angle = 0f;

        GUI.DrawTexture(area, wheelTexture);
    }

    /// <summary>
    /// The wheel's angle over maxAngle, from -1 to 1.
    /// </summary>
    public float GetAngle()
    {
        return angle / maxAngle;
    }
}

using UnityEngine;

public class CursorChanger : MonoBehaviour
{
    public Texture2D cursor;

    // Start is called before the first frame update
    void Start()
    {
        // Hotspot at Vector2.zero puts the click point at the texture's top-left.
        Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);
    }
}

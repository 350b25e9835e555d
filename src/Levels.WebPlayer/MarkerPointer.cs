using UnityEngine;

/// <summary>
/// Cursor of the level builder (ObjectBuilderScript): stands over the grid cell where the next object goes.
/// </summary>
public class MarkerPointer : MonoBehaviour
{
    /// <summary>Puts the cursor over grid position pos: world (pos.x, its height, pos.y).</summary>
    public void SetPosition(Vector2 pos)
    {
        transform.position = new Vector3(pos.x, transform.position.y, pos.y);
    }
}

/*
 * Draws gizmo lines in the Cgizmoz colour between consecutive descendant transforms in the editor.
 */
using UnityEngine;

public class PathShow : MonoBehaviour
{

    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {

        AllPaths = gameObject.GetComponentsInChildren<Transform>();
        Gizmos.color = Cgizmoz;
        for (int i = 0; i < AllPaths.Length; i++)
        {
            // The array starts with this transform, so lines run from element 1 to 2, 2 to 3 and
            // onward.
            if (i > 1 && AllPaths[i] != transform)
            {
                int j = i - 1;
                Gizmos.DrawLine(AllPaths[j].position, AllPaths[i].position);
            }

        }
    }
}

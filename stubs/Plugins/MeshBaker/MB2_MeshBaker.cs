/*
 * Stand-in for MeshBaker's MB2_MeshBaker (Digital Opus). There is no renderer here, so nothing is
 * combined; the baker only keeps the list of objects it was told to hold.
 */
using System.Collections.Generic;
using UnityEngine;

public class MB2_MeshBaker : MonoBehaviour
{
    /// <summary>The objects currently held for the combined mesh, in the order they were added.</summary>
    public List<GameObject> objsToMesh = new List<GameObject>();

    /// <summary>Adds the first list's objects (once each) and removes the second list's.</summary>
    public void AddDeleteGameObjects(GameObject[] gos, GameObject[] deleteGOs)
    {
        if (gos != null)
        {
            foreach (GameObject go in gos)
            {
                if (go != null && !objsToMesh.Contains(go))
                {
                    objsToMesh.Add(go);
                }
            }
        }
        if (deleteGOs != null)
        {
            foreach (GameObject go in deleteGOs)
            {
                objsToMesh.Remove(go);
            }
        }
    }

    /// <summary>Would refresh the held objects' vertices in the combined mesh; nothing to do here.</summary>
    public void UpdateGameObjects(GameObject[] gos, bool recalcBounds)
    {
    }

    public void Apply()
    {
    }

    public void Apply(bool triangles, bool vertices, bool normals, bool tangents, bool uvs, bool colors, bool uv1, bool uv2, bool bones)
    {
    }
}

/*
 * Builds a flat, upward-facing grid mesh of `xTile` by `zTile` square tiles of side `scale`,
 * centred on the object's origin. Each tile has its own four vertices, a full 0–1 texture in the
 * first UV set and its share of a grid-wide second UV set. `Awake` builds only when the filter or
 * mesh is missing, then removes this component shortly after. Ticking `doGen` in the inspector
 * forces a rebuild on the next `OnGUI`.
 */
using System.Diagnostics;
using UnityEngine;
using System.Collections;
using ArrayList = System.Collections.ArrayList;

[ExecuteInEditMode]
public class GroundMeshGenerator : MonoBehaviour
{

    public bool doGen;
    public int xTile = 1;
    public int zTile = 1;
    public float scale = 1.0f;

    // Use this for initialization
    void Awake()
    {
        // Without forcing, an existing mesh is kept. The component is destroyed 0.1 s later, since
        // the mesh lives on in the `MeshFilter`.
        doGenVecs(false);
        Destroy(this, 0.1f);
    }

    [Conditional("UNITY_EDITOR")]
    void OnGUI()
    {
        // Works as an inspector button: the flag is cleared so the rebuild happens once per tick.
        if (doGen)
        {
            doGen = false;
            doGenVecs(true);
        }
    }

    /// <summary>
    /// Makes sure a `MeshFilter`, a mesh and a `MeshRenderer` exist. Creating a new mesh forces the
    /// geometry to be filled, even when the caller passed false.
    /// </summary>
    void doGenVecs(bool forceGenVecs)
    {
        MeshFilter mf = gameObject.GetComponent<MeshFilter>();

        if (!mf)
        {
            mf = gameObject.AddComponent<MeshFilter>();
            mf.mesh = new Mesh();
            forceGenVecs = true;
        }

        if (!mf.sharedMesh)
        {
            mf.mesh = new Mesh();
            forceGenVecs = true;
        }

        {
            Mesh m = mf.sharedMesh;
            MeshRenderer meshRender = gameObject.GetComponent<MeshRenderer>();
            if (!meshRender)
            {
                meshRender = gameObject.AddComponent<MeshRenderer>();
            }

            if (forceGenVecs)
            {
                // Clearing first discards the old triangles, so assigning a new, different-sized
                // vertex array can't leave indices pointing past its end.
                m.Clear();

                ArrayList vertList = new ArrayList();
                ArrayList uvList = new ArrayList();
                ArrayList uv1List = new ArrayList();
                ArrayList normalList = new ArrayList();
                ArrayList triangleList = new ArrayList();

                Vector3 v = new Vector3();

                // One second-UV step per tile, sized so the longer side of the grid spans 0–1. For
                // example, 2x4 tiles give 0.25, so one axis reaches 1.0 and the other only 0.5.
                float blockSize = Mathf.Min(1.0f / xTile, 1.0f / zTile);

                // Starting half the grid's size back on each axis centres it. For example, 4 tiles
                // of scale 1 run from -2 to 2.
                v.x = scale * xTile * -0.5f;
                v.z = scale * zTile * -0.5f;

                int counter = 0;
                // With `xTile` or `zTile` at 0 the loops add nothing, and the mesh is left empty.
                for (int z = 0; z < zTile; ++z)
                {
                    for (int x = 0; x < xTile; ++x)
                    {
                        // Vertex order per tile: 0 is (x, z), 1 is (x+1, z), 2 is (x, z+1) and 3
                        // is (x+1, z+1). The triangle indices below depend on this order.
                        vertList.Add(new Vector3(v.x + x * scale, v.y, v.z + z * scale));
                        vertList.Add(new Vector3(v.x + (x + 1) * scale, v.y, v.z + z * scale));
                        vertList.Add(new Vector3(v.x + x * scale, v.y, v.z + (z + 1) * scale));
                        vertList.Add(new Vector3(v.x + (x + 1) * scale, v.y, v.z + (z + 1) * scale));

                        uvList.Add(new Vector2(0, 1));
                        uvList.Add(new Vector2(0, 0));
                        uvList.Add(new Vector2(1, 1));
                        uvList.Add(new Vector2(1, 0));

                        uv1List.Add(new Vector2(z * blockSize, x * blockSize));
                        uv1List.Add(new Vector2(z * blockSize, (1 + x) * blockSize));
                        uv1List.Add(new Vector2((1 + z) * blockSize, x * blockSize));
                        uv1List.Add(new Vector2((1 + z) * blockSize, (1 + x) * blockSize));

                        normalList.Add(new Vector3(0, 1, 0));
                        normalList.Add(new Vector3(0, 1, 0));
                        normalList.Add(new Vector3(0, 1, 0));
                        normalList.Add(new Vector3(0, 1, 0));

                        // Two triangles, 1-0-2 and 1-2-3, cover the tile and share the 1-2
                        // diagonal. `counter` offsets them to this tile's four vertices, so 2x3
                        // tiles give 24 vertices and 36 indices.
                        triangleList.Add(1 + counter);
                        triangleList.Add(0 + counter);
                        triangleList.Add(2 + counter);
                        triangleList.Add(1 + counter);
                        triangleList.Add(2 + counter);
                        triangleList.Add(3 + counter);

                        counter += 4;
                    }
                }

                // Vertices are assigned before triangles so the index range check is made against
                // the new vertex count.
                m.vertices = (Vector3[])vertList.ToArray(typeof(Vector3));
                m.uv = (Vector2[])uvList.ToArray(typeof(Vector2));
                m.uv1 = (Vector2[])uv1List.ToArray(typeof(Vector2));
                m.normals = (Vector3[])normalList.ToArray(typeof(Vector3));
                m.triangles = (int[])triangleList.ToArray(typeof(int));
            }
        }
    }
}

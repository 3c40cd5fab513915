/*
 * Builds a four-vertex quad mesh of a given width and height, with UVs spanning the whole texture
 * and two triangles fanned from the first vertex. The align argument picks the pivot: 2 centres
 * the quad horizontally with its bottom edge on the origin, 1 centres it on both axes, and any
 * other value puts the bottom-left corner at the origin.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class CreateMesh : MonoBehaviour
{
    public Material mainMaterial;
    [NonSerialized()]
    public static GameObject templateSprite1;
    [NonSerialized()]
    public static GameObject templateSprite2;
    [NonSerialized()]
    public static GameObject templateSprite3;
    
    public virtual void Awake()
    {
    }
    
    public static Mesh f(float width, float height, int align)
    {
        int i;
        // Vertices run bottom-left, top-left, top-right, bottom-right in every alignment, matching
        // the UV corners set below.
        Vector2[] ver = new Vector2[4];
        if (2 == align) {
            ver[0] = new Vector2((0 - width / 2), 0);
            ver[1] = new Vector2((0 - width / 2), height);
            ver[2] = new Vector2(width / 2, height);
            ver[3] = new Vector2(width / 2, 0);
        } else {
            if (1 == align) {
                ver[0] = new Vector2((0 - width / 2), (0 - height / 2));
                ver[1] = new Vector2((0 - width / 2), height / 2);
                ver[2] = new Vector2(width / 2, height / 2);
                ver[3] = new Vector2(width / 2, (0 - height / 2));
            } else {
                ver[0] = new Vector2(0, 0);
                ver[1] = new Vector2(0, height);
                ver[2] = new Vector2(width, height);
                ver[3] = new Vector2(width, 0);
            }
        }
        Mesh msh = new Mesh();
        Vector3[] vertices = new Vector3[ver.Length];
        
        // Each Vector2 converts implicitly to a Vector3 with z = 0, so the quad lies flat in the
        // XY plane.
        for (i = 0; i < ver.Length; i++) vertices[i] = ver[i];
        
        Vector2[] uvs = new Vector2[vertices.Length];
        uvs[0] = new Vector2(0, 0);
        uvs[1] = new Vector2(0, 1);
        uvs[2] = new Vector2(1, 1);
        uvs[3] = new Vector2(1, 0);
        // Four vertices give 6 indices; the loop writes (0,1,2) and then (0,2,3), keeping a fixed
        // and moving b and c up by one each pass.
        int[] triangles = new int[(3 * (vertices.Length - 2))];
        int a;
        int b;
        int c;
        a = 0;
        b = 1;
        c = 2;
        
        for (i = 0; i < triangles.Length; i += 3) {
            triangles[i] = a;
            triangles[i + 1] = b;
            triangles[i + 2] = c;
            b++;
            c++;
        }
        
        msh.vertices = vertices;
        msh.uv = uvs;
        msh.triangles = triangles;
        msh.name = "MyMesh";
        return msh;
    }
    
    public virtual void Main()
    {
    }
}

using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Builds a single four-vertex quad on this object's MeshFilter, sized and anchored by poly_flg,
/// with the full texture mapped once.
/// </summary>
[Serializable]
public class dtMaskPoly : MonoBehaviour
{
    public int poly_flg;

    public virtual void Start()
    {
        PolyCreate(); //Call "PolyCreate" in order to apply the value of "poly_flg" which specifies size change.
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Any poly_flg outside 0 to 9 keeps the default size of 1 by 50 but gets no vertex branch, so
    /// all four vertices stay at the origin and the quad has zero area.
    /// </summary>
    public virtual void PolyCreate()
    {
        Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
        // Default used only when poly_flg matches no case below.
        var size = new Vector2(1, 50); //It sets so that the default may be small about the horizontal direction.
        var view_size = default(Vector2);
        if (poly_flg == 0)
        {
            size = new Vector2(200, 50);
        } else if (poly_flg == 1)
        {
            size = new Vector2(50, 150);
        } else if (poly_flg == 2)
        {
            size = new Vector2(1, 12);
        } else if (poly_flg == 3)
        {
            size = new Vector2(1, 12);
        } else if (poly_flg == 4)
        {
            size = new Vector2(1, 10);
        } else if (poly_flg == 5)
        {
            size = new Vector2(1, 10);
        } else if (poly_flg == 6)
        {
            // Screens of 480 by 320 or smaller get the smaller mask, e.g. an 800 by 480 screen
            // gives 41.5 by 6.5.
            view_size.x = (Screen.width <= 480f) ? 40 : 41.5f; //Screen-size judging
            view_size.y = (Screen.height <= 320f) ? 5 : 6.5f; //with the display size
            size = view_size;
        } else if (poly_flg == 7)
        {
            view_size.x = (Screen.width <= 480f) ? 38 : 38.5f; //Screen-size judging
            view_size.y = (Screen.height <= 320f) ? 3 : 3.5f; //with the display size
            size = view_size;
        } else if (poly_flg == 8)
        {
            size = new Vector2(40, 64);
        } else if (poly_flg == 9)
        {
            size = new Vector2(1, 15);
        }

        // Clearing first lets the vertex array be replaced without the old triangle indices
        // pointing past it.
        mesh.Clear(); //"Mesh", clear
        var vertices = new Vector3[4]; //The vertex of a rectangle - 4 points.
        // Most branches use halfX * 2, i.e. the full width, so the quad is anchored on one edge
        // rather than centred; only poly_flg 6 is centred.
        var halfX = size.x / 2;
        var halfY = size.y / 2;
        if (poly_flg == 0)
        {
            // Flags 0, 1, 3, 5 and 9 extend leftward from x = 0, so the right edge sits on the
            // object's pivot; e.g. flag 0 spans x from -200 to 0.
            vertices[0] = new Vector3(-halfX * 2, -halfY, 0); //left and lower
            vertices[1] = new Vector3(0, -halfY, 0);    //right and lower
            vertices[2] = new Vector3(-halfX * 2, halfY, 0); //left and upper
            vertices[3] = new Vector3(0, halfY, 0);     //right and upper
        } else if (poly_flg == 1)
        {
            vertices[0] = new Vector3(-halfX * 2, -halfY * 1, 0); //left and lower
            vertices[1] = new Vector3(0, -halfY * 1, 0);    //right and lower
            vertices[2] = new Vector3(-halfX * 2, halfY * 1, 0); //left and upper
            vertices[3] = new Vector3(0, halfY * 1, 0);     //right and upper
        } else if (poly_flg == 2)
        {
            // Flags 2, 4, 7 and 8 extend rightward from x = 0, so the left edge sits on the pivot.
            vertices[0] = new Vector3(0, -halfY * 1, 0); //left and lower
            vertices[1] = new Vector3(halfX * 2, -halfY * 1, 0);    //right and lower
            vertices[2] = new Vector3(0, halfY * 1, 0); //left and upper
            vertices[3] = new Vector3(halfX * 2, halfY * 1, 0);     //right and upper
        } else if (poly_flg == 3)
        {
            vertices[0] = new Vector3(-halfX * 2, -halfY * 1, 0); //left and lower
            vertices[1] = new Vector3(0, -halfY * 1, 0);    //right and lower
            vertices[2] = new Vector3(-halfX * 2, halfY * 1, 0); //left and upper
            vertices[3] = new Vector3(0, halfY * 1, 0);     //right and upper
        } else if (poly_flg == 4)
        {
            vertices[0] = new Vector3(0, -halfY * 1, 0); //left and lower
            vertices[1] = new Vector3(halfX * 2, -halfY * 1, 0);    //right and lower
            vertices[2] = new Vector3(0, halfY * 1, 0); //left and upper
            vertices[3] = new Vector3(halfX * 2, halfY * 1, 0);     //right and upper
        } else if (poly_flg == 5)
        {
            vertices[0] = new Vector3(-halfX * 2, -halfY * 1, 0); //left and lower
            vertices[1] = new Vector3(0, -halfY * 1, 0);    //right and lower
            vertices[2] = new Vector3(-halfX * 2, halfY * 1, 0); //left and upper
            vertices[3] = new Vector3(0, halfY * 1, 0);     //right and upper
        } else if (poly_flg == 6)
        {
            vertices[0] = new Vector3(-halfX, -halfY, 0); //left and lower
            vertices[1] = new Vector3(halfX, -halfY, 0);    //right and lower
            vertices[2] = new Vector3(-halfX, halfY, 0); //left and upper
            vertices[3] = new Vector3(halfX, halfY, 0);     //right and upper
        } else if (poly_flg == 7)
        {
            vertices[0] = new Vector3(0, -halfY, 0); //left and lower
            vertices[1] = new Vector3(halfX * 2, -halfY, 0);    //right and lower
            vertices[2] = new Vector3(0, halfY, 0); //left and upper
            vertices[3] = new Vector3(halfX * 2, halfY, 0);     //right and upper
        } else if (poly_flg == 8)
        {
            vertices[0] = new Vector3(0, -halfY, 0); //left and lower
            vertices[1] = new Vector3(halfX * 2, -halfY, 0);    //right and lower
            vertices[2] = new Vector3(0, halfY, 0); //left and upper
            vertices[3] = new Vector3(halfX * 2, halfY, 0);     //right and upper
        } else if (poly_flg == 9)
        {
            vertices[0] = new Vector3(-halfX * 2, -halfY, 0); //left and lower
            vertices[1] = new Vector3(0, -halfY, 0);    //right and lower
            vertices[2] = new Vector3(-halfX * 2, halfY, 0); //left and upper
            vertices[3] = new Vector3(0, halfY, 0);     //right and upper
        }

        mesh.vertices = vertices; //The vertex position of the mesh

        // The winding 0-2-1 and 2-3-1 depends on the vertex order lower-left, lower-right,
        // upper-left, upper-right; reordering vertices flips the faces away from the camera.
        var triangles = new [] {0, 2, 1, 2, 3, 1}; //Concerning the combination of the vertices to creating a triangle, Two triangles are formed between four points.
        mesh.triangles = triangles; //The mesh maintains the combination of the saved vertices as a polygon.

        var normals = new Vector3[4]; //"Normal"
        normals[0] = -Vector3.forward; //Since the rectangle is back
        normals[1] = -Vector3.forward; //N is -Z (It applies same to all.)
        normals[2] = -Vector3.forward;
        normals[3] = -Vector3.forward;
        mesh.normals = normals;

        // UVs follow the same corner order as the vertices so the image is not mirrored.
        var uvs = new Vector2[4]; //A polygon is applied to the one image - with four points.
        uvs[0] = new Vector2(0, 0); //left and lower
        uvs[1] = new Vector2(1, 0); //right and lower
        uvs[2] = new Vector2(0, 1); //left and upper
        uvs[3] = new Vector2(1, 1); //right and upper
        mesh.uv = uvs;
    }
}

/*
 * Builds a one-quad mesh sized by m_size on Awake, then each LateUpdate turns the object to face
 * away from the current game camera. Init fills the mesh and resolves m_camera with a fallback,
 * but LateUpdate reads its camera from BelvevexGame instead.
 */
using System;
using UnityEngine;
using Boo.Lang; 

[Serializable]
public class BelvevexBillboard : MonoBehaviour
{
    //! カメラ
    public Camera m_camera;
    
    //! ビルボード有効
    public bool m_billboardEnabled = true;
    
    //! サイズ
    protected Vector2 m_size = new Vector3(1, 1);

    //! 起動
    public virtual void Awake() { Init(); }

    //! 初期化
    public virtual void Init ()
    {
      	// Reading MeshFilter.mesh gives this object its own mesh instance, so clearing and
      	// refilling it does not change the shared mesh asset.
      	Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		mesh.Clear(); 

		Vector3[] v3 = new Vector3[4];
		float w = m_size.x / 2; 
		float h = m_size.y / 2; 
		v3[0] = new Vector3(-w, -h, 0); 
		v3[1] = new Vector3(w, -h, 0); 
		v3[2] = new Vector3(-w, h, 0); 
		v3[3] = new Vector3(w, h, 0); 
		mesh.vertices = v3; 

		// Two triangles, 0-2-1 and 2-3-1, split the quad along the diagonal from vertex 2 to
		// vertex 1.
		int[] t = new int[6]; 
		t[0] = 0; 
		t[1] = 2; 
		t[2] = 1; 
		t[3] = 2; 
		t[4] = 3; 
		t[5] = 1; 
		mesh.triangles = t;

		Vector3[] v432 = new Vector3[4]; 
		v432[0] = -Vector3.forward; 
		v432[1] = -Vector3.forward; 
		v432[2] = -Vector3.forward; 
		v432[3] = -Vector3.forward; 
		mesh.normals = v432; 
		
		Vector2[] v22 = new Vector2[4]; 
		v22[0] = new Vector2(0, 0); 
		v22[1] = new Vector2(1, 0); 
		v22[2] = new Vector2(0, 1); 
		v22[3] = new Vector2(1, 1); 
		mesh.uv = v22;
		
		if (!m_camera) 
		{
			m_camera = BelvevexGame.GetMainCamera();
			if (!m_camera) m_camera = Camera.mainCamera;
		}
    }
    
    //! ビルボード（背面表示を抑制）
    public virtual void LateUpdate()
	{
		if( m_billboardEnabled ){
			// The direction runs from the camera to this object, so LookRotation points local +Z
			// away from the viewer and the -Z face, which the normals use, faces the camera.
			Vector3 vec3Dir = this.transform.position - BelvevexGame.GetCurrentCamera().transform.position;
			this.transform.rotation = Quaternion.LookRotation( vec3Dir, Vector3.up );
		}
	}
	
	//! メイン
	public virtual void Main() {}
}

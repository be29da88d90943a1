/*
 * A debug panel that shows or hides objects. Start applies each view_flg entry to the renderer of
 * the matching view_obj, so view_flg needs at least as many entries.
 */
using UnityEngine;

public class vertex_test : MonoBehaviour
{
	public GameObject[] view_obj;
	public bool[] view_flg;

	public vertex_test()
	{
	}
	
	public virtual void Start()
	{
		for (var i=0; i<view_obj.Length; ++i)	view_obj[i].renderer.enabled = view_flg[i];
	}

	public virtual void Update()
	{
	}
	
	public virtual void OnGUI() {
		
		// Two areas of two buttons each toggle slots 0 to 3, flipping the flag and the renderer
		// together, so both arrays need four entries.
		GUILayout.BeginArea(new Rect(350, 10, 300, 200));

		if (GUILayout.Button("1", GUILayout.Height(80), GUILayout.Width(50))) {
			if(view_flg[0]) view_flg[0] = false;
			else            view_flg[0] = true;
			view_obj[0].renderer.enabled=view_flg[0];
		}
		if (GUILayout.Button("2", GUILayout.Height(80), GUILayout.Width(50))) {
			if(view_flg[1]) view_flg[1] = false;
			else            view_flg[1] = true;
			view_obj[1].renderer.enabled=view_flg[1];
		}

		GUILayout.EndArea();
		
		

		GUILayout.BeginArea(new Rect(410, 10, 300, 200));

		if (GUILayout.Button("3", GUILayout.Height(80), GUILayout.Width(50))) {
			if(view_flg[2]) view_flg[2] = false;
			else            view_flg[2] = true;
			view_obj[2].renderer.enabled=view_flg[2];
		}
		if (GUILayout.Button("4", GUILayout.Height(80), GUILayout.Width(50))) {
			if(view_flg[3]) view_flg[3] = false;
			else            view_flg[3] = true;
			view_obj[3].renderer.enabled=view_flg[3];
		}

		GUILayout.EndArea();
	}
}

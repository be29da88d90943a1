/*
 * Shows how much of a frame's time budget the camera's rendering uses, both as the latest value
 * and as an average over the last ave_num frames.
 */
using UnityEngine;

[System.Serializable]
public class dtDrawCheck : MonoBehaviour
{
	float		old_time;
	float		late_time;
	float		rate;
	float[]		old_list;
	int			list_pos;
	public int ave_num;
	public bool fps_30;
	
	public float x_pos_ofs;
	public float y_pos_ofs;

	
	
	float		window_x;
	float		window_y;
	
	public dtDrawCheck(){
		late_time = 0.016f;	//16ms
		ave_num = 100;

		fps_30 = true;
	}
	
	public virtual void Start(){
		float buf;
		if(fps_30)buf = 0.5f;
		else {	//60fps
			buf = 1.0f;
		}
		// fps_30 gives a budget of 1/30 second, otherwise 1/60.
		late_time = 1/(60.0f * buf);
		
		old_list = new float[ave_num];
		// Starting every slot at 1 makes the average read low until ave_num frames have been
		// measured.
		for(int i = 0;i < ave_num;++i)old_list[i] = 1;
		window_x= Screen.width;
		window_y = Screen.height;
	}
	
	public virtual void OnGUI(){
		GUI.color = Color.white;
		GUI.backgroundColor = Color.black;
		GUI.depth = -100;
		GUI.matrix = Matrix4x4.identity;
		GUI.TextField(
			new Rect(window_x - 100 + x_pos_ofs,
			    	 window_y - 20 + y_pos_ofs,
			    	 100,
			    	 20	),
			    	 "draw " + rate 
		);
		
		float ave=0;
		for(int i = 0;i < ave_num;++i)ave += old_list[i];
		ave = ave / ave_num;

		GUI.TextField(
			new Rect(window_x - 100 + x_pos_ofs,
			    	 window_y - 40 + y_pos_ofs,
			    	 100,
			    	 20	),
			    	 "ave " + ave 
		);
	}

	public virtual void Update(){
	}
	
	public virtual void OnPreRender(){
		old_time = Time.realtimeSinceStartup;
	}
	
	public virtual void OnPostRender(){
		float buf;
		buf = Time.realtimeSinceStartup - old_time;
		
		// For example, 10 ms of rendering against a 1/30 second budget gives 30, meaning 30
		// percent.
		rate = buf / late_time * 100;
		
		old_list[list_pos] = rate;
		// Wraps at ave_num, overwriting the oldest sample.
		list_pos = (++list_pos) % ave_num;
	}
}

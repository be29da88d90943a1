/*
 * Keyboard test for fading this object's materials. Z switches them to the Transparent/Diffuse
 * shader looked up in Start, and holding X or C lowers or raises their alpha.
 */
using UnityEngine;

[System.Serializable]
public class invisible_test : MonoBehaviour {
	private Shader shader1 ;
	private Shader shader2 ;

	public virtual void Start () {
		shader1 = Shader.Find ("Transparent/Diffuse");
	}
	public virtual void Update () {
		if (Input.GetKeyDown (KeyCode.Z)) {
			foreach (Material m in renderer.materials) {
				m.shader = shader1;
			}
		}

		if (Input.GetKey (KeyCode.X)) {
			foreach (Material m in renderer.materials) {
				if(m.color.a > 0){						
					// Alpha changes by 0.01 per frame, so the fade speed follows the frame rate.
					// At 60 fps a full fade takes 100 frames, under two seconds.
					float a = m.color.a - 0.01f;
					var color = m.color;
					color.a = a;
					m.color = color;
				}
			}
		}

		if (Input.GetKey (KeyCode.C)) {
			foreach (Material m in renderer.materials) {
				if(m.color.a < 1){						
					float a = m.color.a + 0.01f;
					var color = m.color;
					color.a = a;
					m.color = color;
				}
			}
		}
	}
}

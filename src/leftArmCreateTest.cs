/*
 * On start, spawns the arm_prefab entry chosen by arm_no at this object's pose, offset by the
 * prefab's own position and rotation, and parents it here unless buf_mode is set.
 */
using UnityEngine;

[System.Serializable]
public class leftArmCreateTest : MonoBehaviour {

	public int arm_no = 0;
	public GameObject []arm_prefab;
	public bool buf_mode;
	private GameObject []create_arm;
	private int view_arm_no;
	private bool create_flg = false;

	public virtual void Start () {
		Vector3 pos = new Vector3();
		Quaternion rot = new Quaternion();

		if (create_flg == false) {
			pos = transform.position;
			// The prefab's position is rotated into this object's frame. With this object turned
			// 90° about Y, an offset of (1,0,0) becomes (0,0,-1) before this object's position is
			// added.
			pos += transform.rotation * arm_prefab[arm_no].transform.position;
			rot = transform.rotation * arm_prefab[arm_no].transform.rotation;
			if(buf_mode == false){
				create_arm = new GameObject[arm_prefab.Length];

				create_arm[arm_no] = (GameObject)Instantiate(arm_prefab[arm_no], pos, rot);
				create_arm[arm_no].transform.parent = transform;
			}
			create_flg = true;
		}
	}

	public virtual void Update () {
	}
}

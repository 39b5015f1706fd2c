/*
 * Sways the object back and forth about Z each FixedUpdate and turns the "shengjixiaoguo" child
 * the opposite way to counter it. closeRotation snaps the rotation to identity and stops;
 * openRotation resumes from there.
 */
using UnityEngine;


// 水平方向上的左右震动效果控制
public class RotationSelf : MonoBehaviour {
	public float rotationNum = 2.5f;
	/// <summary>
	/// 0 turns positive and 1 turns negative. It flips when rotation.z, a quaternion component
	/// rather than degrees, reaches ±MaxNum.
	/// </summary>
	int type = 0;
	public float MaxNum = 0.25f;

	public bool isRun = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate(){
		if(!isRun){ return ; }
		if (type == 0) {
			transform.Rotate (new Vector3 (0, 0, gameObject.transform.localRotation.z + rotationNum));
			// A missing child throws and is swallowed, so the sway still runs without it.
			try{
				gameObject.transform.Find("shengjixiaoguo").transform.Rotate (new Vector3 (0, 0, gameObject.transform.localRotation.z- rotationNum));
			}catch{
				
			}

			if (gameObject.transform.rotation.z >= MaxNum) {
				type = 1;
			}

		} else {
			try{
				gameObject.transform.Find("shengjixiaoguo").transform.Rotate (new Vector3 (0, 0, gameObject.transform.localRotation.z + rotationNum));
			}catch{

			}

			transform.Rotate (new Vector3 (0, 0, gameObject.transform.localRotation.z - rotationNum));
			if (gameObject.transform.rotation.z <= -MaxNum) {
				type = 0;
			}

		}
	}
	// 结束旋转
	public void closeRotation(){
		transform.rotation= Quaternion.identity;
		isRun= false;
	}
	// 开启旋转
	public void openRotation(){
		isRun= true;
	}
}

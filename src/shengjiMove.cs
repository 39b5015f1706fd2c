using UnityEngine;

public class shengjiMove : MonoBehaviour {
	public Vector2 mubiaodian;
	public float shanchuTime;
	// Use this for initialization
	void Start () {
		shanchuTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate () {
		// Removed after 1 second whether or not mubiaodian was reached.
		if((Time.time-shanchuTime)>1f){
			Destroy(this.gameObject);
		}
		//本物体移动时的速度变化
		this.transform.position = Vector3.MoveTowards(transform.position, mubiaodian, Time.deltaTime * 5f);


	}
}

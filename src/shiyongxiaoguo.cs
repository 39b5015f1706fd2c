using UnityEngine;
using System;

public class shiyongxiaoguo : MonoBehaviour {

	public Vector3 mubiao;
	public Vector2 statePos= new Vector2(-2.3f,3.55f); //  此处记录 ui 的背景图坐标;
	public float speedUp= 3f;

	public System.Action 调用;
	// Use this for initialization
	void Start () {
		// Overrides the inspector value; the distance moved per physics tick is fixed, not scaled
		// by time.
		speedUp = 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		transform.position= Vector3.MoveTowards(transform.position,mubiao,speedUp);
		Vector3 a = transform.position -  mubiao;
		// 调用 must be assigned before arrival, or invoking null throws.
		if(Mathf.Abs(a.x)+Mathf.Abs(a.y)<=0.003f){
			调用();
			Destroy(this.gameObject);
		}
	}


}

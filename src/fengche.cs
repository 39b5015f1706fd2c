/*
 * Pinwheel effect: it grows from zero scale, raises its parent's scale, shrinks back, spins 8
 * degrees per tick, shrinks itself and the parent after 4 seconds, and destroys itself after 5.
 * setBian turns Rigidbody2D simulation of the four "bian" children on or off together.
 */
using UnityEngine;

public class fengche : MonoBehaviour {
	public float num = 0.5f;

	// 气球大小
	public float qiudaxiao = 0.4f;
	// 风车大小
	public float fengchesize = 1f;

	// 变化速度
	public float bianhua = 0.15f;

	public float startTime;
	
	public bool tikey=false;
	public float oldtime;

	// Use this for initialization
	void Start () {
		num = 0.5f;
		qiudaxiao = 0.4f;
		// Overrides the inspector value of 1, so the growth target is 2.
		fengchesize = 2f;
		bianhua = 0.15f;
		startTime = Time.time;
		gameObject.transform.localScale = new Vector3 (0,0,0);

	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate(){

		// Grows by 0.15 per tick for up to 1 second. Reaching 2 takes 14 ticks (2.1). tikey then
		// stops growth and oldtime stores the elapsed time.
		if(gameObject.transform.localScale.x<fengchesize&&(Time.time-startTime)<1 && !tikey){
			gameObject.transform.localScale+= new Vector3(bianhua,bianhua,0);

			if(gameObject.transform.localScale.x>fengchesize){
				tikey = true;
				oldtime = Time.time - startTime;
			}

		}else if((Time.time-startTime)>oldtime && (Time.time-startTime)< (1.5f - oldtime) &&gameObject.transform.localScale.x>1.5f){
			if(gameObject.transform.parent.transform.localScale.x < qiudaxiao){
				gameObject.transform.parent.transform.localScale += new Vector3(qiudaxiao, qiudaxiao ,0);
			}
			gameObject.transform.localScale-= new Vector3(bianhua-0.05f,bianhua-0.05f,0);

		}

		gameObject.transform.Rotate(new Vector3(0,0,8));

		// After 4 seconds, the parent drops by qiudaxiao and the pinwheel shrinks 0.15 per tick,
		// snapping to 0 below 0.2 so the scale never turns negative.
		if((Time.time-startTime)>4 && gameObject.transform.localScale.x>0){
			if(gameObject.transform.parent.transform.localScale.x >(qiudaxiao - 0.00001f)){
				gameObject.transform.parent.transform.localScale-= new Vector3(qiudaxiao, qiudaxiao ,0);
			}

			if(gameObject.transform.localScale.x<0.2f){
				gameObject.transform.localScale= new Vector3(0,0,0);
			}else{
				gameObject.transform.localScale-= new Vector3(bianhua,bianhua,0);
			}





		}

		// 超过 5秒就是删除
		if((Time.time-startTime)>5 ){
			Destroy(this.gameObject);
		}



	}


	public void setBian(bool key){
		this.transform.Find("bian1").gameObject.GetComponent<Rigidbody2D>().simulated = key;
		this.transform.Find("bian2").gameObject.GetComponent<Rigidbody2D>().simulated = key;
		this.transform.Find("bian3").gameObject.GetComponent<Rigidbody2D>().simulated = key;
		this.transform.Find("bian4").gameObject.GetComponent<Rigidbody2D>().simulated = key;
	}










}

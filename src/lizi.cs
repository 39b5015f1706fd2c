/*
 * Destroys its object once maxTime seconds pass. "kong(Clone)" lives 4 seconds; others lose
 * Random.Range(2,4), which is 2 or 3, so they live 3 or 2. xiaoshi lowers alpha by 0.07 per call
 * in the last 0.4 seconds.
 */
using UnityEngine;

public class lizi : MonoBehaviour {

	public float maxTime = 5f;

	public float floatTime = 4f;

	public float startTime;
	// Use this for initialization
	void Start () {
		if(gameObject.name != "kong(Clone)"){
			maxTime-=Random.Range(2,4);
		}else{
			maxTime=4;
		}
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A value set before Start runs is still reduced by Start or replaced with 4.
	/// </summary>
	public void setMaxTime(float time){
		maxTime = time;
	}

	void FixedUpdate(){
		if((Time.time -startTime) > maxTime){
			Destroy(gameObject);
		}
	}

	public void xiaoshi(){
		if((Time.time -startTime) > (maxTime-0.4f)){
			Color c = gameObject.GetComponent<SpriteRenderer>().color;
			c.a = c.a - 0.07f;
			gameObject.GetComponent<SpriteRenderer>().color = c;
		}
	}
}

/*
 * Moves toward poi at 0.04 per tick. After a random 0.4 to 0.6 seconds it loses 0.002 per tick,
 * reaching zero after 20 ticks, after which MoveTowards moves it away. It is destroyed after 3
 * seconds.
 */
using UnityEngine;

public class hebingMove : MonoBehaviour {
	public float speed = 0.05f;
	public Vector3 poi;
	public float xianz = 1;
	public float time;

	// Use this for initialization
	void Start () {
		speed = 0.04f;
		time = Time.time;
		xianz = Random.Range(0.4f,0.6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		transform.position = Vector3.MoveTowards (transform.position, poi , speed);
		if((Time.time - time) > xianz){
			speed-=0.002f;
		}
		if((Time.time - time) > 3f){
			Destroy(gameObject);
		}	
	}
}

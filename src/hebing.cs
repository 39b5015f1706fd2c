/*
 * Burst effect that runs once in Start and then destroys itself. If fuduixiang is set, 4 of 30
 * draws (values 0 to 3) spawn one fengche under it. Otherwise it spawns a ring of 12 kuai pieces.
 */
using UnityEngine;

public class hebing : MonoBehaviour {

	public GameObject kuai;
	public GameObject fengche;

	public GameObject fuduixiang;

	public float angle = 0;

	public float beishu = 100;

	// Use this for initialization
	void Start () {
	
		if(Random.Range(0,30) <= 3 && fuduixiang){
			Instantiate (fengche, this.transform.position, new Quaternion (0, 0, 0, 0)).transform.SetParent(fuduixiang.transform);
		}else{
			// Pieces sit 30 degrees apart from angle 0. poi is the absolute point (sin,
			// cos)·beishu, not an offset from the spawn; the first piece targets (0, 100).
			for(int i = 0; i < 12; i++){
				GameObject go = Instantiate (kuai, this.transform.position, new Quaternion (0, 0,0,0));
				//获取方向
				float raDd = angle * Mathf.PI / 180;
				float x = Mathf.Cos(raDd);
				float y = Mathf.Sin(raDd);
				go.GetComponent<hebingMove>().poi = new Vector3(y * beishu ,x * beishu);
				angle+=30;

				float a = Random.Range(0f,0.2f);
				float b = Random.Range(0f,0.2f);
				float c = Random.Range(0f,0.2f);
				// Each channel is darkened by a random 0 to 0.2. One piece in 10 draws dd, and dd
				// 1 to 3 replaces this with two channels at 0.4 and one at 0.1, while dd 0 keeps
				// the random values.
				if(Random.Range(0,10) == 0){
					int dd = Random.Range(0,4);
					if(dd == 1){
						a = 0.1f;
						b = 0.4f;
						c = 0.4f;
					}
					if(dd == 2){
						a = 0.4f;
						b = 0.1f;
						c = 0.4f;
					}
					if(dd == 3){
						a = 0.4f;
						b = 0.4f;
						c = 0.1f;
					}
					go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r-a,go.GetComponent<SpriteRenderer>().color.g-b,go.GetComponent<SpriteRenderer>().color.b-c,go.GetComponent<SpriteRenderer>().color.a);
				}else{
					go.GetComponent<SpriteRenderer>().color = new Color(go.GetComponent<SpriteRenderer>().color.r-a,go.GetComponent<SpriteRenderer>().color.g-b,go.GetComponent<SpriteRenderer>().color.b-c,go.GetComponent<SpriteRenderer>().color.a);
				}




			}
		}

		Destroy(this.gameObject);

	 }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * While type is true, it rises 2 local units and lowers CanvasGroup alpha by 0.005 per tick,
 * hiding itself and clearing type once alpha reaches 0, which takes 200 ticks from 1. 重置 restores
 * alpha and position but leaves type unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class tishishangsheng : MonoBehaviour {

	public bool type = false;

	Vector3 vec;
	float alpha;

	// Use this for initialization
	void Start () {
		vec = new Vector3(-370.85f, 771);
		alpha = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		if(type){
			this.transform.localPosition= new Vector3(transform.localPosition.x,transform.localPosition.y+2f);
			this.gameObject.GetComponent<CanvasGroup>().alpha-=0.005f;
			if(this.gameObject.GetComponent<CanvasGroup>().alpha<= 0f){
				type=false;
				this.gameObject.SetActive(false);
			}
		}

	}

	public void 重置(){
		this.gameObject.GetComponent<CanvasGroup>().alpha = alpha;
		this.transform.localPosition= new Vector3(vec.x, vec.y);
	}
}

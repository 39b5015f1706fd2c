/*
 * While the left button is held over this object, it copies its sprite onto the "道具" template,
 * plays a sound, clones the template 0.1 above itself and sends it off with awardNum size·(1 +
 * 总收益). It then hides itself, so it pays only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeOverAward : MonoBehaviour {

public int size = 500;
	public GameObject jumao;
	public GameObject daoju;
	// Use this for initialization
	void Start () {
		daoju =  GameObject.Find("时限奖励").transform.Find("道具").gameObject; 
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseOver(){
		if(Input.GetMouseButton(0)){
			daoju.GetComponent<SpriteRenderer>().sprite= this.gameObject.GetComponent<SpriteRenderer>().sprite;

			SoundManager.Instance.PlayEffect(SoundName.chidongxi,1f);

			GameObject go = Instantiate(daoju);
			go.gameObject.SetActive(true);
			go.transform.localPosition= new Vector3(this.transform.localPosition.x,this.transform.localPosition.y+0.1f);
			go.GetComponent<ItemMove> ().isMove = true;
			// Example: size 500 and 总收益 0.2 give 600. The cast truncates any fraction.
			go.GetComponent<ItemMove>().awardNum = (int)(size + size * GameObject.Find("jumao").GetComponent<Main_Jumao>().总收益);
			this.gameObject.SetActive(false);
		}

	}



}

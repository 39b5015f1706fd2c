using UnityEngine;

/// <summary>
/// Has no behaviour; useful only as a marker component.
/// </summary>
public class upstar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

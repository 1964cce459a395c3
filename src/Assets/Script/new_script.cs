using UnityEngine;

public class new_script : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnCollisionEnter(Collision c){
		// Tag comparison is case-sensitive; the tag must match exactly.
		if (c.gameObject.tag == "finalPassenger") {
		
		}
	}
}

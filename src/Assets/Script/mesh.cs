using UnityEngine;

public class mesh : MonoBehaviour {
	public mesh(){
	}
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}

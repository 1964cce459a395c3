using UnityEngine;

public class next : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// After five scaled seconds loads build index 1.
		Invoke ("nextfun",5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void nextfun(){
		Application.LoadLevel (1);
	}
}

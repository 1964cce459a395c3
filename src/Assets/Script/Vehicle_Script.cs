/*
 * Handles the player car's triggers and collisions. It reaches Game_manager only through static
 * fields: player_health for the slider, lcom for completion and fcom for failure. The start
 * trigger freezes the car and sets the pickup passengers walking, and touching them restores
 * physics and hides them. The end trigger places and animates the drop-off passengers, and
 * touching them completes the level. Every object is found by tag, so each tag used here must
 * exist in the scene.
 */
using UnityEngine;

public class Vehicle_Script : MonoBehaviour {

	public GameObject player;
	public static bool pass_bool;
	public static bool moveToTarget;
	public static bool lcom;
	public static bool fcom;
	public static int player_health;

	void Start () {
		// Statics outlive the scene, so they are reset when each level starts.
		player_health = 100;
		pass_bool = false;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter (Collider col){

		if (col.gameObject.tag == "start_anim_tag") { 
			print ("destory car");
			GameObject.FindGameObjectWithTag ("Start_Mpass").GetComponent<Animator> ().SetInteger ("Pass_Walk", 1);
			GameObject.FindGameObjectWithTag ("Start_Fpass").GetComponent<Animator> ().SetInteger ("fPass_Walk", 1);

			pass_bool = true;

			// A kinematic body ignores forces, which holds the car still. Disabling the stop and
			// hit colliders keeps the walking passengers from triggering this again or setting
			// failure through pass_hitTag.
			GameObject.FindGameObjectWithTag ("Player_tag").GetComponent<Rigidbody> ().isKinematic = true;

			GameObject.FindGameObjectWithTag ("StartPoint_StopTag").GetComponent<BoxCollider> ().enabled = false;
			GameObject.FindGameObjectWithTag ("pass_hitTag").GetComponent<BoxCollider> ().enabled = false;

		}

		if (col.gameObject.tag == "endPoint_trigger") {
			print ("check trigger end!!!");
			player.GetComponent<Rigidbody> ().isKinematic = true;

			GameObject.FindGameObjectWithTag ("End_Mpass").transform.position = GameObject.FindGameObjectWithTag ("FpointM").transform.position;
			GameObject.FindGameObjectWithTag ("End_Mpass").transform.rotation = GameObject.FindGameObjectWithTag ("FpointM").transform.rotation;
			GameObject.FindGameObjectWithTag ("End_Fpass").transform.position = GameObject.FindGameObjectWithTag ("FpointF").transform.position;
			GameObject.FindGameObjectWithTag ("End_Fpass").transform.rotation = GameObject.FindGameObjectWithTag ("FpointF").transform.rotation;

			GameObject.FindGameObjectWithTag ("End_Mpass").GetComponent<Animator> ().SetInteger ("Pass_Walk", 1);
			GameObject.FindGameObjectWithTag ("End_Fpass").GetComponent<Animator> ().SetInteger ("fPass_Walk", 1);
			moveToTarget = true;
		}

		if (col.gameObject.tag == "stop_snow") {
			GameObject.FindGameObjectWithTag ("camera_snow").GetComponent<ParticleSystem> ().Stop ();
		} else if (col.gameObject.tag == "start_snow") {
			GameObject.FindGameObjectWithTag ("camera_snow").GetComponent<ParticleSystem> ().Play ();
		}
	}


	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag == "Start_Mpass" || col.gameObject.tag == "Start_Fpass") {
			// Disabling the start trigger keeps the pickup from repeating once the passengers are
			// hidden.
			GameObject.FindGameObjectWithTag ("start_anim_tag").GetComponent<BoxCollider> ().enabled = false;

			pass_bool = false;
			player.GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindGameObjectWithTag ("Start_Mpass").SetActive(false);
			GameObject.FindGameObjectWithTag ("Start_Fpass").SetActive(false);
			print ("Collision Detection.......");
		} 

		if (col.gameObject.tag == "End_Mpass" || col.gameObject.tag == "End_Fpass") {
			Debug.Log ("Level Complete");
			lcom = true;
			Game_manager.level_next = true;
			GameObject.FindGameObjectWithTag ("End_Mpass").SetActive(false);
			GameObject.FindGameObjectWithTag ("End_Fpass").SetActive(false);
			moveToTarget = false;
		}

		if (col.gameObject.tag == "pass_hitTag") {
			// A collision with pass_hitTag plays both pickup passengers' death animations and sets
			// the failure flag.
			GameObject.FindGameObjectWithTag ("Start_Mpass").GetComponent<Animator> ().SetInteger ("Pass_Death", 2);
			GameObject.FindGameObjectWithTag ("Start_Fpass").GetComponent<Animator> ().SetInteger ("fPass_Death", 2);
			fcom = true;
		}
		if (col.gameObject.tag == "side_way") {
			// Health drops by 20 per hit from 100: 80, 60, 40, 20, then 0 on the fifth hit, the
			// first value at or below 10.
			player_health -= 20;
			if (player_health <= 10) {
				Debug.Log ("Level fail");
				fcom = true;
			}
		}
	}
}

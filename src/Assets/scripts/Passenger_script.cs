/*
 * Each frame, while static flags on Vehicle_Script are set, slides tagged passenger pairs toward a
 * target: the start pair toward the player, the end pair toward the finish line. The two checks
 * are independent, so both pairs can move in the same frame.
 */
using UnityEngine;


public class Passenger_script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Vehicle_Script.pass_bool)
        {
            // At 1 unit per second, MoveTowards stops exactly at the player without overshooting;
            // if a tag matches no object, reading its transform throws.
            GameObject.FindGameObjectWithTag("Start_Mpass").transform.position = Vector3.MoveTowards(GameObject.FindGameObjectWithTag("Start_Mpass").transform.position, GameObject.FindGameObjectWithTag("Player_tag").transform.position, Time.deltaTime * 1f);
            GameObject.FindGameObjectWithTag("Start_Fpass").transform.position = Vector3.MoveTowards(GameObject.FindGameObjectWithTag("Start_Fpass").transform.position, GameObject.FindGameObjectWithTag("Player_tag").transform.position, Time.deltaTime * 1f);
        }



        // This is a separate check rather than an else, so it runs whether or not pass_bool is
        // set.
        if (Vehicle_Script.moveToTarget == true)
        {
            Debug.Log("for checkin final animation!!!!");
            // This uses the same 1 unit per second pace as the start pair, but aims at the object
            // tagged finish_lineTag.
            GameObject.FindGameObjectWithTag("End_Mpass").transform.position = Vector3.MoveTowards(GameObject.FindGameObjectWithTag("End_Mpass").transform.position, GameObject.FindGameObjectWithTag("finish_lineTag").transform.position, Time.deltaTime * 1f);
            GameObject.FindGameObjectWithTag("End_Fpass").transform.position = Vector3.MoveTowards(GameObject.FindGameObjectWithTag("End_Fpass").transform.position, GameObject.FindGameObjectWithTag("finish_lineTag").transform.position, Time.deltaTime * 1f);

        }
    }

}

/*
 * When a trigger collider tagged "Enemy" or "EndBox" enters, sends it a Hited message carrying the
 * shared game speed times 6000 as force; only enemies also spawn a hit effect.
 */
using UnityEngine;

public class ColBox : MonoBehaviour {

	public GameObject EF_HIT;
	public float zplus;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
				if (other.tag == "Enemy")
				{
						// The effect appears at this object's position shifted by zplus along z.
						Instantiate(EF_HIT, gameObject.transform.position + (new Vector3(0,0,zplus)) , transform.rotation );
						other.gameObject.SendMessage ("Hited", Game_Script.speed * 6000.0f);
						}
		if (other.tag == "EndBox")
		{

						other.gameObject.SendMessage ("Hited", Game_Script.speed * 6000.0f);
				}
		}
}

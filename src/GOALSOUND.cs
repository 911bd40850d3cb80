/*
 * Plays AMmanager sound 8 whenever an object tagged "Player" enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class GOALSOUND:MonoBehaviour{
	void OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player")			
			AMmanager.instance.SoundPlay(8);
	}
	
	void Start () {

	}
	
	void Update () {

	}
}

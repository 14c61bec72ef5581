using UnityEngine;
using System.Collections;



public class Sniper3DStaticEnemyHandler:MonoBehaviour
{
	
	public EnemyScript[] StaticEnemies;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// Polls once per frame, so static enemies stay idle until the mission begins.
		while(!Constants.BeginPressed)
		{ 
			yield return null;
		}
		foreach(EnemyScript en in StaticEnemies)
		{
			en.StartStaticBehaviour();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

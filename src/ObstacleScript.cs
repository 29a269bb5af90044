/*
 * Obstacle that, on contact with "Black" or "White", picks an explosion mode from that object's
 * progress bar completion, tells the PlayerScript two parents up to explode, then calls its
 * save-me handler.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour {
	Vector3 mvecPlayerPos;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "Black" || col.gameObject.name == "White" )
		{
			mvecPlayerPos=col.gameObject.transform.position;
			float fLifeOrb=col.gameObject.GetComponent<ProgrssbarScript>()._Completion;
			float fLifeOrbEmpty=1-fLifeOrb;
			gameObject.collider.enabled = false;

			// Completion 0.95 gives mode 1, 0.05 leaves 0.95 empty and gives mode 2, and 0.5 gives
			// mode 3.
			if(fLifeOrb>=0.9f)
			{
				col.gameObject.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(1,col.gameObject.transform.position);
			}
			else if(fLifeOrbEmpty>=0.9f)
			{
				col.gameObject.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(2,col.gameObject.transform.position);
			}
			else
			{
				col.gameObject.transform.parent.transform.parent.GetComponent<PlayerScript>().PlayerExplode(3,col.gameObject.transform.position);
			}

			col.gameObject.transform.parent.transform.parent.GetComponent<PlayerScript>().OnSaveMe();
		}
	}







}

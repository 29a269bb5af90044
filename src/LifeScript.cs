/*
 * Pickup that, when touched by an object named "Black" or "White", plays a burst and adds one to
 * the stored life count. The burst halves the pickup's scale, swaps in the blast texture for its
 * type, scales back up over 0.2 seconds and deactivates it after a 0.3 second delay.
 */
using UnityEngine;

public class LifeScript : MonoBehaviour {

	public Texture2D _BlackBlast;
	public Texture2D _WhiteBlast;


	public Lifetype _eOrbType;
	GameObject actionObj1;
	GameObject actionObj2;


	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "Black" || col.gameObject.name == "White" )
		{

			// The collider is disabled right after, so a second touch, even by the other object,
			// adds no further life.
			if (gameObject.collider.enabled)
			{
				if (_eOrbType == Lifetype.White) 
				{
					ExplodeOrb (0);
				}
				else
				{
					ExplodeOrb (1);
				}
			
			gameObject.collider.enabled=false;

			
			// Number and text are both written so screens reading either key agree, e.g. 3 becomes
			// 4 and "4".
			int iLifeCount=DataHandlerScript.GetDataInt("LifeCountInt");
			print("Life1 ="+iLifeCount);
			iLifeCount+=1;
			print("Life2 ="+iLifeCount);

			DataHandlerScript.SetData("LifeCount",iLifeCount.ToString());
			DataHandlerScript.SetData("LifeCountInt",iLifeCount);
			
			}

		}
	}


	void ExplodeOrb(int ch)
	{
		actionObj1 = new GameObject();
		actionObj2 = new GameObject();

		// ch 0 picks the white blast and any other value the black one; the branches differ only
		// in texture.
		if(ch==0)
		{
			Vector3 tmpscale=gameObject.transform.localScale;
			// Example: x and y of 2 are set to 1 at once, then doubled back to 2 as the scale-to
			// target.
			tmpscale.x= tmpscale.x/2f;
			tmpscale.y= tmpscale.y/2f;
			gameObject.transform.localScale=tmpscale;
			gameObject.renderer.material.mainTexture=_WhiteBlast;
			
			tmpscale.x= tmpscale.x*2f;
			tmpscale.y= tmpscale.y*2f;

			CScaleTo scaleTo = actionObj1.AddComponent<CScaleTo>();
			scaleTo.actionWith(gameObject, new Vector2(tmpscale.x,tmpscale.y),0.2f);
			scaleTo.runAction();
			
			// The delay and deactivate callback sit on a second new object, apart from the scale
			// action.
			CDelayTime delay = actionObj2.AddComponent<CDelayTime>();
			delay.actionWithDuration(0.3f);
			
			CCallFunc call = actionObj2.AddComponent<CCallFunc>();
			call.actionWithCallBack(DestroyOrb);
			
			CSequence seq2 = actionObj2.AddComponent<CSequence>();
			seq2.actionWithActions( delay, call);
			seq2.runAction();
		}
		else
		{
			Vector3 tmpscale=gameObject.transform.localScale;
			tmpscale.x= tmpscale.x/2f;
			tmpscale.y= tmpscale.y/2f;
			
			gameObject.transform.localScale=tmpscale;
			gameObject.renderer.material.mainTexture=_BlackBlast;
			
			tmpscale.x= tmpscale.x*2f;
			tmpscale.y= tmpscale.y*2f;

			CScaleTo scaleTo = actionObj1.AddComponent<CScaleTo>();
			scaleTo.actionWith(gameObject, new Vector2(tmpscale.x,tmpscale.y),0.2f);
			scaleTo.runAction();
			
			CDelayTime delay = actionObj2.AddComponent<CDelayTime>();
			delay.actionWithDuration(0.3f);			
			
			CCallFunc call = actionObj2.AddComponent<CCallFunc>();
			call.actionWithCallBack(DestroyOrb);
			
			CSequence seq2 = actionObj2.AddComponent<CSequence>();
			seq2.actionWithActions( delay, call);
			seq2.runAction();
		}
	}

	void DestroyOrb()
	{
		if(gameObject)
		{
			gameObject.SetActive(false);
		}
	}


}

// Stand-in for the maker's action library, written from its callers: timed actions that run as
// components on a holder object, stepped by Time.deltaTime once runAction is called.
using UnityEngine;

public class CAction : MonoBehaviour {
	protected float mfDuration;
	protected float mfTime;
	bool mbRunning;

	public void runAction() {
		mbRunning = true;
	}

	void Update() {
		if (mbRunning && step(Time.deltaTime)) mbRunning = false;
	}

	// Advances the action by dt and tells whether it has ended.
	public virtual bool step(float dt) {
		mfTime += dt;
		return mfTime >= mfDuration;
	}
}

public class CDelayTime : CAction {
	public void actionWithDuration(float duration) {
		mfDuration = duration;
	}
}

public class CCallFunc : CAction {
	public delegate void CallBack();
	CallBack mCallBack;

	public void actionWithCallBack(CallBack callBack) {
		mCallBack = callBack;
	}

	// A callback whose object is gone is skipped.
	public override bool step(float dt) {
		Object target = mCallBack.Target as Object;
		if ((object)target == null || target) mCallBack();
		return true;
	}
}

public class CSequence : CAction {
	CAction[] mActions;
	int miIndex;

	public void actionWithActions(params CAction[] actions) {
		mActions = actions;
	}

	public override bool step(float dt) {
		while (miIndex < mActions.Length && mActions[miIndex].step(dt)) {
			miIndex++;
			dt = 0;
		}
		return miIndex >= mActions.Length;
	}
}

public class CScaleTo : CAction {
	GameObject mgoTarget;
	Vector3 mvFrom;
	Vector2 mvTo;

	public void actionWith(GameObject target, Vector2 scale, float duration) {
		mgoTarget = target;
		mvTo = scale;
		mfDuration = duration;
	}

	public override bool step(float dt) {
		if (!mgoTarget) return true;
		if (mfTime == 0) mvFrom = mgoTarget.transform.localScale;
		bool bDone = base.step(dt);
		float k = Mathf.Min(1, mfTime / mfDuration);
		mgoTarget.transform.localScale = new Vector3(mvFrom.x + (mvTo.x - mvFrom.x) * k, mvFrom.y + (mvTo.y - mvFrom.y) * k, mvFrom.z);
		return bDone;
	}
}

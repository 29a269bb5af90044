// Stand-in for the maker's GUI library, written from its callers: GUIItemsManager (a screen of buttons
// with short entry and exit animations run by actions), GUIItem (a button that the host taps) and
// ScreenManager (shows one screen prefab at a time).
using System.Collections.Generic;
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE { ENTRY, ACTIVE, EXIT }

public class GUIItemsManager : MonoBehaviour {
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	List<GUIItem> mTabButtons = new List<GUIItem>();
	GameObject mgoAction;
	Vector3 mvScale;
	CCallFunc.CallBack mExitDone;

	public void Init() {
		mvScale = transform.localScale;
		transform.localScale = new Vector3(0, 0, mvScale.z);
		Animate(mvScale, EntryDone);
	}

	public virtual void OnSelectedEvent(GUIItem item) {
	}

	public virtual void OnEntryAnimationCompleted() {
	}

	public virtual void OnExitAnimationCompleted() {
	}

	public void setAsTabButton(string name) {
		mTabButtons.Add(transform.Find(name).GetComponent<GUIItem>());
	}

	public void setTabButtonVisible(int index, bool visible) {
		mTabButtons[index].gameObject.SetActive(visible);
	}

	public void setTabButtonActive(int index, bool active) {
		if (index < mTabButtons.Count) mTabButtons[index].mbPressed = active;
	}

	// Plays the exit; once it has ended, OnExitAnimationCompleted runs, then done.
	internal void Exit(CCallFunc.CallBack done) {
		meState = eGUI_ITEMS_MANAGER_STATE.EXIT;
		mExitDone = done;
		Animate(new Vector3(0, 0, mvScale.z), ExitDone);
	}

	void EntryDone() {
		Destroy(mgoAction);
		meState = eGUI_ITEMS_MANAGER_STATE.ACTIVE;
		OnEntryAnimationCompleted();
	}

	void ExitDone() {
		Destroy(mgoAction);
		OnExitAnimationCompleted();
		mExitDone();
	}

	void Animate(Vector3 scale, CCallFunc.CallBack done) {
		if (mgoAction != null) Destroy(mgoAction);
		mgoAction = new GameObject();
		CScaleTo scaleTo = mgoAction.AddComponent<CScaleTo>();
		scaleTo.actionWith(gameObject, new Vector2(scale.x, scale.y), 0.25f);
		CCallFunc call = mgoAction.AddComponent<CCallFunc>();
		call.actionWithCallBack(done);
		CSequence sequence = mgoAction.AddComponent<CSequence>();
		sequence.actionWithActions(scaleTo, call);
		sequence.runAction();
	}
}

public class GUIItem : MonoBehaviour {
	public bool mbPressed;

	// Unity's message for a tap on the item: the nearest manager above it handles it.
	void OnMouseUpAsButton() {
		for (Transform t = transform.parent; t != null; t = t.parent) {
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if (manager != null) {
				manager.OnSelectedEvent(this);
				return;
			}
		}
	}
}

public class ScreenManager : MonoBehaviour {
	// The screen prefabs: 0 PauseBtn, 1 PausePop, 2 GameOverPopUp, 3 OptionScreen, 4 SaveMePop, 5 BuyPopUp, 6 CreditsPopUp.
	public GameObject[] _GUIItmManagerArr;
	GameObject mgoCurrent;
	int miCurrent = -1;
	int miNext = -1;
	bool mbClose;

	// Asked for no screen by its first frame, it shows the first one.
	void Start() {
		if (mgoCurrent == null && miNext < 0 && !mbClose) LoadScreen(_GUIItmManagerArr[0].name);
	}

	public void LoadScreen(string name) {
		for (int i = 0; i < _GUIItmManagerArr.Length; i++) {
			if (_GUIItmManagerArr[i].name == name) miNext = i;
		}
		Next();
	}

	public void closeScreenManager() {
		mbClose = true;
		Next();
	}

	public int GetCurrentScreenIndex() {
		return miCurrent;
	}

	void Next() {
		if (mgoCurrent == null) {
			Show();
		} else if (mgoCurrent.GetComponent<GUIItemsManager>().meState != eGUI_ITEMS_MANAGER_STATE.EXIT) {
			mgoCurrent.GetComponent<GUIItemsManager>().Exit(ExitDone);
		}
	}

	void ExitDone() {
		Destroy(mgoCurrent);
		mgoCurrent = null;
		miCurrent = -1;
		Show();
	}

	void Show() {
		if (mbClose) {
			Destroy(gameObject);
		} else if (miNext >= 0) {
			GameObject prefab = _GUIItmManagerArr[miNext];
			mgoCurrent = (GameObject)Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
			mgoCurrent.GetComponent<GUIItemsManager>()._screenManager = this;
			miCurrent = miNext;
			miNext = -1;
		}
	}
}

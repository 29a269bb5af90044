// Stand-in for the maker's number-label library, written from its callers: a label of digits from a
// number strip, on an object of its own named after the strip. LinkedSpriteManager and
// SpriteAtlasDataHandler, the sprite renderer's parts, are plain and empty.
using UnityEngine;

public class LinkedSpriteManager : MonoBehaviour {
}

public class SpriteAtlasDataHandler : MonoBehaviour {
}

public class CLabelAtlas : MonoBehaviour {
	public enum LabelTextAlignment { left }

	public string mString = "";

	public static CLabelAtlas create(string text, LinkedSpriteManager spriteManager, SpriteAtlasDataHandler atlasData, string atlasName, int charCount, LabelTextAlignment alignment) {
		CLabelAtlas label = new GameObject(atlasName).AddComponent<CLabelAtlas>();
		label.setString(text);
		return label;
	}

	public void setPosition(Vector3 position) {
		transform.position = position;
	}

	public void setScale(Vector2 scale) {
		transform.localScale = new Vector3(scale.x, scale.y, 1);
	}

	public void setString(string text) {
		mString = text;
	}

	public void destroyLabel() {
		mString = "";
	}
}

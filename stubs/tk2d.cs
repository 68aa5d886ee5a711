// Stand-in for 2D Toolkit (tk2d), the sprite plug-in. The art is missing: every sprite is a blank
// placeholder of 1 x 1 units times its scale, and a collection gives each sprite name its own id,
// the same every time.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour {
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public int spriteId;
	public Color color = new Color(1, 1, 1, 1);
	public Vector3 scale = new Vector3(1, 1, 1);
	public bool FlipX;

	public int SortingOrder { get { return renderer.sortingOrder; } set { renderer.sortingOrder = value; } }

	public void SetSprite(int newSpriteId) {
		spriteId = newSpriteId;
	}

	// Local bounds, centred on the sprite.
	public Bounds GetBounds() {
		return new Bounds(new Vector3(), new Vector3(scale.x, scale.y, 0));
	}
}

public class tk2dSpriteCollectionData {
	List<string> names = new List<string>();

	public int GetSpriteIdByName(string name) {
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public bool Playing { get; private set; }

	public void Play() {
		Playing = true;
	}

	public void StopAndResetFrame() {
		Playing = false;
	}
}

// A scene button: it sends its message when tapped; the host sends it here.
public class tk2dButton : MonoBehaviour {
}

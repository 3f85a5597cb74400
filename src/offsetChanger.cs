using UnityEngine;

public class offsetChanger : MonoBehaviour {
	public float scrollSpeed = 0.5f;

	// Update is called once per frame
	void Update () {
		// Offset grows with Time.time, so the texture scrolls steadily along x.
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (offset, 0);
	}
}

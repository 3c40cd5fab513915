/*
 * Groups the head, hand and foot sprite settings, each holding an id, a size and its animations.
 */
using UnityEngine;

[System.Serializable]
public class playerSettings {
	public	dynamicSprite	head;
	public	dynamicSprite	hand;
	public	dynamicSprite	foot;
}

[System.Serializable]
public class dynamicSprite {
	public	int	id;
	public	Vector2	size;
	public	OTAnimation[]	anims;
}

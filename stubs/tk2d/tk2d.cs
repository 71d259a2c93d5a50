// Stand-in for 2D Toolkit (tk2d): text meshes, sprites, sprite animation and buttons.
// Only the members that the game's scripts call.
using System;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	// what the screen shows: the text as last committed
	public string committedText = "";

	public void Commit() { committedText = text; }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public string clipName = "";
	public bool isPlaying;

	public void Play() { isPlaying = true; }
	public void Play(string name) { clipName = name; Play(); }
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public float fps = 30;
	public int frames = 1;
	// the frame marked as an event, -1 for none
	public int eventFrame = -1;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public tk2dSpriteAnimationClip CurrentClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	float clipTime;
	int frame = -1;

	public void Play() { Play(CurrentClip ?? (clips.Length > 0 ? clips[0] : null)); }
	public void Play(string name) { Play(Array.Find(clips, c => c.name == name)); }

	void Play(tk2dSpriteAnimationClip clip)
	{
		CurrentClip = clip;
		clipTime = 0;
		frame = -1;
	}

	void Update()
	{
		if (CurrentClip == null) return;
		clipTime += Time.deltaTime;
		int reached = Math.Min((int)(clipTime * CurrentClip.fps), CurrentClip.frames - 1);
		while (frame < reached)
		{
			frame++;
			if (frame == CurrentClip.eventFrame && AnimationEventTriggered != null) AnimationEventTriggered(this, CurrentClip, frame);
		}
	}
}

// a tap sends the message to the target object while the button is enabled
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	public void Tap()
	{
		if (enabled) targetObject.SendMessage(messageName);
	}
}

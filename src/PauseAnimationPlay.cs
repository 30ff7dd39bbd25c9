using UnityEngine;

/// <summary>
/// Plays a button clip while the game is paused (Time.timeScale 0): the clip's run is timed on
/// unscaled time, since the Animation's own clock stands still then.
/// </summary>
public class PauseAnimationPlay : MonoBehaviour
{
	private string playName;
	private float startTime;
	private float length;

	public bool isPlayAnimation(string name)
	{
		return name == playName && Time.realtimeSinceStartup - startTime < length;
	}

	public void playAniamtion(string name)
	{
		AnimationClip clip = animation.GetClip(name);
		playName = name;
		startTime = Time.realtimeSinceStartup;
		length = clip != null ? clip.length : 0f;
		animation.Play(name);
	}
}

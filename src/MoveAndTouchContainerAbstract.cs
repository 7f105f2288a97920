using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Drag-to-scroll base for containers that size their scroll box from the list they lay out and
/// slide a group into view.
/// </summary>
public abstract class MoveAndTouchContainerAbstract : GM_AbtractCamera {

	public float lengthOfScroll;

	/**
	 * Sets the range the target may rest in after a drag
	 */
	public void setBox(float min, float max){
		minBox = min;
		maxBox = max;
	}

	/**
	 * Animation of target to a position
	 */
	public void Animation(Vector3 to){
		TweenParms parms = new TweenParms ();
		parms.Prop ("position", to);
		parms.Ease (anitype);
		HOTween.To (target, 0.5f, parms);
	}
}

// Stand-in for the NGUI interface kit: the widgets keep the state that the scripts set; nothing is
// drawn or animated.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public Color defaultColor = Color.white, hover = Color.white, pressed = Color.white;
}

// A tween is either played forward or back at its start.
public class UITweener : MonoBehaviour
{
	public bool playedForward;

	public void PlayForward () => playedForward = true;

	public void ResetToBeginning () => playedForward = false;
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
}

public class UIScrollView : MonoBehaviour
{
	public void MoveRelative (Vector3 relative) => transform.position = transform.position + relative;
}

public class UICenterOnChild : MonoBehaviour
{
	public Transform centeredOn;

	public void CenterOn (Transform target) => centeredOn = target;
}

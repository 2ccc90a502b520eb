// Stand-in for the Spine runtime's SkeletonAnimation: it keeps the skin and the animation that
// were set; nothing is drawn.
namespace Spine.Unity
{
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public string skin, shownSkin, animationName;
		public bool loop;
		public float timeScale = 1;

		public Skeleton skeleton => new Skeleton (this);

		public AnimationState state => new AnimationState (this);
	}
}

namespace Spine
{
	public class Skeleton
	{
		readonly Unity.SkeletonAnimation owner;

		public Skeleton (Unity.SkeletonAnimation owner)
		{
			this.owner = owner;
		}

		public void SetSkin (string skinName) => owner.skin = skinName;

		// The slots show the parts of the skin that was set last.
		public void SetSlotsToSetupPose () => owner.shownSkin = owner.skin;
	}

	public class AnimationState
	{
		readonly Unity.SkeletonAnimation owner;

		public AnimationState (Unity.SkeletonAnimation owner)
		{
			this.owner = owner;
		}

		public void SetAnimation (int trackIndex, string animationName, bool loop)
		{
			owner.animationName = animationName;
			owner.loop = loop;
		}
	}
}

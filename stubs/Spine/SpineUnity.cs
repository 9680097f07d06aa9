// Stands in for the Spine Unity runtime (namespace Spine.Unity): SkeletonAnimation, SkeletonGraphic,
// SkeletonDataAsset and the [SpineAnimation] inspector attribute. A skeleton component owns a
// Spine.AnimationState and advances it by Time.deltaTime in its Update, so one-shot animations complete
// on the frame loop. Nothing is drawn.
using System;
using UnityEngine;

namespace Spine.Unity
{
	/// The exported skeleton file. Every skeleton made from one asset shares its SkeletonData.
	public class SkeletonDataAsset : ScriptableObject
	{
		[NonSerialized] SkeletonData skeletonData;

		internal SkeletonData Data
		{
			get
			{
				if (skeletonData == null) skeletonData = new SkeletonData();
				return skeletonData;
			}
		}
	}

	/// A skeleton in the world.
	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;

		[NonSerialized] Spine.AnimationState animationState;
		[NonSerialized] Skeleton skeleton;

		public Spine.AnimationState state
		{
			get
			{
				Initialize(false);
				return animationState;
			}
		}

		public Spine.AnimationState AnimationState { get { return state; } }

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		/// Builds the skeleton and a fresh animation state from skeletonDataAsset; with overwrite false,
		/// does nothing once built. Handlers added to the old state stay on the old state.
		public void Initialize(bool overwrite)
		{
			if (animationState != null && !overwrite) return;
			SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.Data : new SkeletonData();
			skeleton = new Skeleton(data);
			animationState = new Spine.AnimationState(data);
		}

		void Update()
		{
			if (animationState != null) animationState.Update(Time.deltaTime);
		}
	}

	/// A skeleton drawn in the UI (a UI Graphic in Unity; only the animation part is here).
	public class SkeletonGraphic : MonoBehaviour
	{
		[NonSerialized] Spine.AnimationState animationState;

		public Spine.AnimationState AnimationState
		{
			get
			{
				Initialize(false);
				return animationState;
			}
		}

		/// Makes a fresh animation state; with overwrite false, does nothing once made.
		public void Initialize(bool overwrite)
		{
			if (animationState != null && !overwrite) return;
			animationState = new Spine.AnimationState(new SkeletonData());
		}

		void Update()
		{
			if (animationState != null) animationState.Update(Time.deltaTime);
		}
	}

	/// Marks a string field as holding an animation name (an inspector drop-down in Unity).
	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : PropertyAttribute
	{
	}
}

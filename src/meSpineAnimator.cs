/*
 * Reads every animation from the customer's Spine skeleton data and builds a KeyAnimations array
 * with one entry per animation name, key left unset. Init must run before SetAnimations, which
 * otherwise hits a null array.
 */
using UnityEngine;
using Spine.Unity;

public class meSpineAnimator : MonoBehaviour
{
		private SkeletonAnimation sAnimation;		

		public KeyAnimations[] animations;
		private Spine.Animation[] animationName;
		public void Init()
		{
			sAnimation = GetComponent<meCustomer>().customerSkeleton;
			animationName = sAnimation.Skeleton.Data.Animations.ToArray();
		}
		public void SetAnimations()
		{
				int count = 0;
				animations = new KeyAnimations[animationName.Length];
				foreach (Spine.Animation a in animationName)
				{
						animations[count] = new KeyAnimations();
						animations[count].animationName = a.Name;
						count++;
				}
		}
	
}
[System.Serializable]
public class KeyAnimations
{
		public string key;
		public string animationName;
}

// Stands in for Unity Standard Assets' image effect UnityStandardAssets.ImageEffects.BlurOptimized:
// a camera component toggled through enabled. Nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}
}

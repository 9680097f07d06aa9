/*
 * A MonoBehaviour in the Prime31 namespace whose one method, getData, has an empty body.
 */
using UnityEngine;

namespace Prime31
{
	public class meGameCenterEventListener : MonoBehaviour
	{
		void getData()
		{
		}

	}

}

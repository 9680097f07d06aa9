using System;
using UnityEngine;

/// <summary>
/// Reports a change between portrait and landscape to OnOrientationChange (UIBGScale resizes the
/// backdrop on it). The orientation is read from the screen size each frame by the one instance
/// in the scene.
/// </summary>
public class DeviceChange : MonoBehaviour
{
    public static event Action<DeviceOrientation> OnOrientationChange;

    private DeviceOrientation lastOrientation;

    private void Start()
    {
        lastOrientation = CurrentOrientation();
    }

    private void Update()
    {
        DeviceOrientation orientation = CurrentOrientation();
        if (orientation != lastOrientation)
        {
            lastOrientation = orientation;
            if (OnOrientationChange != null)
            {
                OnOrientationChange(orientation);
            }
        }
    }

    private static DeviceOrientation CurrentOrientation()
    {
        return Screen.width >= Screen.height ? DeviceOrientation.LandscapeLeft : DeviceOrientation.Portrait;
    }
}

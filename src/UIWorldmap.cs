using UnityEngine;

/// <summary>
/// The special event's world map panel. The navigation stack holds its GameObject as the bottom
/// entry while the event runs (UIRoot.ReplaceNavigationToWorldMap); the event level map,
/// HoliUILevel, sits on the same GameObject and answers the stack's ShowRoot and HideRoot
/// messages.
/// </summary>
public class UIWorldmap : MonoBehaviour
{
}

using meUI;

/// <summary>
/// Event popup shown on the event map after an event level is lost: the event progress starts
/// again from the first level. Its close button calls Hide.
/// </summary>
public class StreakLostPopup : UIMonoProperty
{
    public override void Show()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        base.Show();
    }
}

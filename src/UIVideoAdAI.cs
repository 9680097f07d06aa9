using meUI;

/// <summary>
/// Popup about watching a video to make up a small coin shortfall in the market. iCoinLimit is the
/// largest shortfall for which a market card offers the video; remote config may replace it.
/// </summary>
public class UIVideoAdAI : UIMonoProperty
{
    public int iCoinLimit = 500;

    public void OnCloseButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        Hide();
    }
}

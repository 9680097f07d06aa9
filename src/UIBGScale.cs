/*
 * Scales a root transform so that a background sprite spans the full width of an orthographic
 * camera's view. The size is recalculated at start, on each landscape orientation change, and
 * whenever the sprite is swapped between the main image and the loading image. Switching to the
 * main image also hides the splash-screen ad object and shows the background ad object.
 */
using UnityEngine;
public class UIBGScale : MonoBehaviour {
    public static UIBGScale instance;

    public Transform rootObject;
    public Camera cam;
    public SpriteRenderer spriteImage;
    float width;
    float height;
    public Sprite MainBG;
    public Sprite LoadingBG;
	public GameObject fireWorks;
    public GameObject splashScreenNativeAd;
	public GameObject bgImageNativeAd;
    private void Awake() {
        instance = this;
    }
    private void Start() {
		Resize ();
    }

	private void OnEnable ()
	{
		DeviceChange.OnOrientationChange += OnOrientationChange;
	}

	private void OnDisable ()
	{
		DeviceChange.OnOrientationChange -= OnOrientationChange;
	}

	void OnOrientationChange (DeviceOrientation orientation)
	{
		if (orientation == DeviceOrientation.LandscapeLeft) {
			Resize ();
		}else if (orientation == DeviceOrientation.LandscapeRight) {
			Resize ();
		}
	}
	void Resize()
	{
		
		width = spriteImage.sprite.bounds.size.x;
        height = spriteImage.sprite.bounds.size.y;
		
		float screenHeight = cam.orthographicSize * 2.0f;
		// World-space view width is the visible height times the screen aspect; e.g.
		// orthographicSize 5 on 1920x1080 gives height 10 and width about 17.78.
		float screenWidth = screenHeight / Screen.height * Screen.width;
        Vector3 scale = new Vector3(0.79f, 0.79f, 1.0f);
		
        // Only the width is fitted and the same factor is used for y; e.g. a 17.78-wide view and
        // an 8.89-wide sprite give scale 2.
        scale.x = screenWidth / width;
		scale.y = scale.x;
        rootObject.localScale = new Vector3(scale.x, scale.x, 1.0f);
    }
    public void SetMainBG()
    {
        spriteImage.sprite = MainBG;
        if(splashScreenNativeAd != null)
        {
            splashScreenNativeAd.SetActive(false);
        }
		if(bgImageNativeAd != null)
		{
			bgImageNativeAd.SetActive(true);
		}
        Resize();
    }
    public void SetLoadingBG()
    {
        spriteImage.sprite = LoadingBG;
        Resize();
    }
}

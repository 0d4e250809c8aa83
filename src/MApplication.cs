/*
 * Lazily created singleton holding app-wide state. First access loads levels and the profile,
 * applies the saved volumes, picks a UI language from the system language, then runs resize().
 * resize() fits a fixed 1280x720 design area (720x1280 in portrait) into the screen below an
 * optional banner and maps that area to world coordinates.
 */
using UnityEngine;


public class MApplication{
	/// <summary>
	/// Runs during construction; false when the banner asset is missing or its text is not a
	/// boolean.
	/// </summary>
	public bool hasBanner = GetBannerFromFile();		
	
	public bool useStars = true;
	public float scaleFactor = 1f;
	
	private static MApplication _instance;
	public int currentLevel;
	
	private LevelsInfo levelsInfo;
	public BaseProfile profile;
	
	public Rect viewArea;
	public Rect worldViewArea;
	
	public float appWidth;
	public float appHeight;
	
	private MApplication(){
		levelsInfo = new LevelsInfo("xml/levels");
		profile = new BaseProfile();
		
		MSound.volume = profile.soundVolume;
		MMusic.volume = profile.musicVolume;
		
		Localization.setDictionary("xml/localisation");
		
		// System languages not listed here fall back to English.
		switch(Application.systemLanguage.ToString())
		{
		case "German":{
				Localization.instance.lang = Localization.Language.DE;
			}
			break;
		case "Polish":{
				Localization.instance.lang = Localization.Language.PL;
			}
			break;
		case "Portuguese":{
				Localization.instance.lang = Localization.Language.PT;
			}
			break;
		case "Spanish":{
				Localization.instance.lang = Localization.Language.ES;
			}
			break;
		case "French":{
				Localization.instance.lang = Localization.Language.FR;
			}
			break;
		case "Chinese":{
				Localization.instance.lang = Localization.Language.ZHCN;
			}
			break;
		case "Japanese":{
				Localization.instance.lang = Localization.Language.JP;
			}
			break;
		case "Italian":{
				Localization.instance.lang = Localization.Language.IT;
			}
			break;
		case "Korean":{
				Localization.instance.lang = Localization.Language.KO;
			}
			break;
		default: {
		        Localization.instance.lang = Localization.Language.EN;
			}
		    break;
		}
	}
	
	public static MApplication instance{
		get{
			if (_instance == null){
				_instance = new MApplication();
				// Called after _instance is assigned, so resize() reading instance gets this
				// object instead of building another.
				_instance.resize();
			}				
			return _instance;
		}
	}
    private static bool GetBannerFromFile()
    {
        try
        {
            var bannerTa = Resources.Load("banner") as TextAsset;
			return bool.Parse(bannerTa.text);
        }
        catch
        { Debug.LogError("Banner file not found"); return false; }
    }
	public LevelInfo currentLevelInfo{
		get{
			// Out-of-range indices, negatives included, give null rather than throwing.
			if (currentLevel >=0 && currentLevel < levelsInfo.levels.Count){
				return levelsInfo.levels[currentLevel];
			}else{
				return null;
			}
		}
	}
	
	public void resize(){
		if (hasBanner)
			MBanner.resize();
		
		viewArea.Set(0, hasBanner ? MBanner.height : 0, Screen.width, Screen.height - (hasBanner ? MBanner.height : 0));
		if (Screen.width > Screen.height)
		{
			appWidth = 1280;
			appHeight = 720;	
		}
		else
		{
			appWidth = 720;
			appHeight = 1280;	
		}
		
		// Example: a 1920x1080 screen without a banner gives max(1.5, 1.5) = 1.5; taking the max
		// makes the design area cover the view, cropping one axis when aspect ratios differ.
		scaleFactor = Mathf.Max(viewArea.width / appWidth, viewArea.height / appHeight);
		// Half-height is 0.005 * 720 = 3.6, so the camera shows 7.2 world units vertically in
		// landscape.
		Camera.main.orthographicSize = 0.005f * instance.appHeight;
		
		Vector3 r1_pos = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.x, viewArea.y, 0));
		Vector3 r2_pos = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.xMax, viewArea.yMax, 0));
		
		worldViewArea.Set(r1_pos.x, r1_pos.y, r2_pos.x - r1_pos.x, r2_pos.y - r1_pos.y);
	}

	public bool pause{
		get{
			// Any nonzero time scale reads as unpaused; unpausing always restores a scale of 1.
			return Time.timeScale == 0;
		}
		
		set{
			Time.timeScale = value ? 0: 1;
		}
	}
	
}

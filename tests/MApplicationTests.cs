/*
 * Checks MApplication's screen fitting, language, levels and pause, and the corner point scripts.
 * Each test starts from Scene.fresh, which clears the shared instance so it is built again.
 */
using UnityEngine;
using Xunit;

public class MApplicationTests {
	[Fact]
	public void FitsALandscapeScreenAboveTheBanner() {
		MApplication app = Scene.fresh(1280, 720);
		Assert.Equal(new Rect(0, 50, 1280, 670), app.viewArea);
		Assert.Equal(3.6f, Camera.main.orthographicSize, 4);
		Assert.Equal(1f, app.scaleFactor, 4);
		Assert.Equal(-6.4f, app.worldViewArea.xMin, 4);
		Assert.Equal(6.4f, app.worldViewArea.xMax, 4);
		Assert.Equal(-3.1f, app.worldViewArea.y, 4);
		Assert.Equal(3.6f, app.worldViewArea.yMax, 4);
	}

	[Fact]
	public void FitsAPortraitScreenToThePortraitReference() {
		MApplication app = Scene.fresh(720, 1280);
		Assert.Equal(720f, app.appWidth);
		Assert.Equal(1280f, app.appHeight);
		// 1280 / 200 = 6.4.
		Assert.Equal(6.4f, Camera.main.orthographicSize, 4);
	}

	[Fact]
	public void TakesTheSystemLanguageAndLoadsTheLevels() {
		Application.systemLanguage = SystemLanguage.German;
		Scene.fresh(1280, 720);
		Assert.Equal(Localization.Language.DE, Localization.instance.lang);
		// The language is static, so it is put back to English for later tests.
		Application.systemLanguage = SystemLanguage.English;
		MApplication app = Scene.fresh(1280, 720);
		Assert.Equal(Localization.Language.EN, Localization.instance.lang);

		// Indices 0 to 2 are expected to have a level; 3 and −1 give null.
		Assert.NotNull(app.currentLevelInfo);
		app.currentLevel = 2;
		Assert.NotNull(app.currentLevelInfo);
		app.currentLevel = 3;
		Assert.Null(app.currentLevelInfo);
		app.currentLevel = -1;
		Assert.Null(app.currentLevelInfo);
	}

	[Fact]
	public void PauseStopsTimeAndUnpauseRunsItAtOne() {
		MApplication app = Scene.fresh(1280, 720);
		app.pause = true;
		Assert.Equal(0f, Time.timeScale);
		app.pause = false;
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CornerPointsPinXToTheViewEdgesOnTheFirstUpdateOnly() {
		Scene.fresh(1280, 720);
		GameObject left = new GameObject("top left");
		left.AddComponent<Top_Left_point_Script>();
		GameObject right = new GameObject("bottom right");
		right.AddComponent<Bottom_Right_point_Script>();
		left.transform.position = right.transform.position = new Vector3(3, 2, 5);
		for (int frame = 0; frame < 2; frame++) {
			left.SendMessage("Update");
			right.SendMessage("Update");
			Scene.near(-6.4f, 2, 0, left.transform.position);
			Scene.near(6.4f, 2, 0, right.transform.position);
			// The next frame runs on a portrait screen, whose view edges are at x ±3.6.
			Screen.width = 720;
			Screen.height = 1280;
			MApplication.instance.resize();
		}
	}
}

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
}

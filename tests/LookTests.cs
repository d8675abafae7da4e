using UnityEngine;
using Xunit;

public class LookTests {

	[Fact]
	public void theCameraStartsAtPreloadCameraAndADragWithTheButtonHeldTurnsIt()
	{
		Play.load("look");
		Play.run("wait 0.1");
		Transform camera = Camera.main.transform;
		Play.near(new Vector3(1, 2, -8), camera.position);
		Assert.Null(GameObject.Find("PreloadCamera"));
		Play.near(Vector3.zero, camera.eulerAngles);

		// Three moves of 10 pixels right, 15 degrees each.
		Play.run("down 320 240", "down 330 240", "down 340 240", "down 350 240", "up", "wait 1");
		Assert.Equal(45, camera.eulerAngles.y, 1);
		Assert.Equal(0, camera.eulerAngles.x, 1);

		// Ten moves of 10 pixels up would pitch 150 degrees; the pitch stops at maximumY, 60.
		Play.run("down 350 240");
		for(int y = 250; y <= 340; y += 10)
		{
			Play.run("down 350 " + y);
		}
		Play.run("up", "wait 1");
		Assert.Equal(300, camera.eulerAngles.x, 1);
		Assert.Equal(45, camera.eulerAngles.y, 1);
	}
}

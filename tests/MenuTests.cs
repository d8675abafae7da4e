/*
 * Tests the menu level: it grows out of its button on load and shrinks when the ball's move
 * bounces it. Further tests cover the level and cancel buttons, the plain toggle button, and the
 * expand and shrink messages sent to a button. StateChangeListener is added to the scene to count
 * the BBMenuButtonStateChange messages. Its count is static and shared across tests, so it is
 * reset after the level loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	class StateChangeListener : MonoBehaviour {
		public static int count;
		void BBMenuButtonStateChange() { count++; }
	}

	[Fact]
	public void theMenuGrowsFromItsButtonOnLoadAndTheBallsBounceShrinksIt()
	{
		Play.load("menu");
		GameObject ragMenu = GameObject.Find("RAGMenu");
		GameObject grid = GameObject.Find("grid");
		Play.run("wait 0.5");
		// Halfway through the opening, the menu is between its button and its place at the origin.
		// Layer 0 is Default, so the grid can't be touched yet.
		Assert.InRange(ragMenu.transform.position.x, 0.5f, 4.5f);
		Assert.Equal(0, grid.layer);

		Play.run("wait 0.5");
		Play.near(Vector3.zero, ragMenu.transform.position);
		Play.near(Vector3.one, ragMenu.transform.localScale);
		Assert.Equal(LayerMask.NameToLayer("Touchable"), grid.layer);

		// The ball's move shrinks the menu to a tenth, moves it to 5, -3.5, and takes the grid off
		// the Touchable layer again.
		Play.run("send ball startMove", "wait 1.2");
		Play.near(new Vector3(5, -3.5f, 0), ragMenu.transform.position);
		Play.near(Vector3.one * 0.1f, ragMenu.transform.localScale);
		Assert.Equal(0, grid.layer);
		Play.near(new Vector3(5, -3.5f, 1.6f), GameObject.Find("ball").transform.position);

		// A forward run keeps its steps, so the ball bounces again and the menu opens again.
		Play.run("send ball startMove", "wait 1.2");
		Play.near(Vector3.zero, ragMenu.transform.position);
	}

	[Fact]
	public void aLevelsButtonLoadsItLaterCancelLoadsNothingAndThePlainButtonToggles()
	{
		Play.load("menu");
		new GameObject("listener").AddComponent(typeof(StateChangeListener));
		StateChangeListener.count = 0;
		Play.run("wait 1");

		GameObject plain = GameObject.Find("plain");
		Play.press(plain);
		Assert.Equal("down", plain.renderer.material.mainTexture.name);
		// Each press sends exactly one state-change message.
		Assert.Equal(1, StateChangeListener.count);
		Play.press(plain);
		Assert.Equal("up", plain.renderer.material.mainTexture.name);
		Assert.Equal(2, StateChangeListener.count);

		Play.press(GameObject.Find("cancel"));
		Play.run("wait 1");
		// Cancel leaves the menu level loaded.
		Assert.Equal("menu", Application.loadedLevelName);

		Play.press(GameObject.Find("grid"));
		// The grid level loads between 0.5 and 0.7 seconds after the press, not at once.
		Play.run("wait 0.5");
		Assert.Equal("menu", Application.loadedLevelName);
		Play.run("wait 0.2");
		Assert.Equal("grid", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("layout"));
	}

	[Fact]
	public void expandTurnsAButtonToTheCameraAndShrinkTakesItBack()
	{
		Play.load("menu");
		GameObject grid = GameObject.Find("grid");
		Play.run("wait 1");
		Vector3 start = grid.transform.position;

		Play.run("send grid expand 90", "wait 0.6");
		// expand moves the button to x and y 0, keeps its z, turns it 90 degrees about z and shows
		// its renderer.
		Play.near(new Vector3(0, 0, start.z), grid.transform.position);
		Assert.Equal(90, grid.transform.eulerAngles.z, 2);
		Assert.True(grid.renderer.enabled);

		// The test passes only if Program.run lets a line that is no command through without
		// throwing.
		Play.run("send grid shrink", "wait 0.6", "a line that is no command");
		// startup's place: where the button stood, inside the closed menu, when the level loaded.
		Play.near(new Vector3(4.7f, -3.5f, 0), grid.transform.position);
		Play.near(Vector3.zero, grid.transform.eulerAngles);
		Assert.False(grid.renderer.enabled);
	}
}

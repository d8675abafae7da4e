/*
 * Tests the list level's scrolling and its hold-to-activate spinner. The first test drags the
 * items upward and checks that they coast and slow after release. It then checks which items are
 * deactivated outside the frame. The second test holds the pointer over item2 and checks the
 * item's scale and position after each release.
 */
using UnityEngine;
using Xunit;

public class ListTests {

	[Fact]
	public void aDragScrollsTheItemsWhichCoastToAStopAndItemsOutsideTheFrameAreInactive()
	{
		Play.load("list");
		Play.run("wait 1");
		Transform item = Play.named("item0").transform;
		float start = item.position.y;

		// Nineteen down commands from y 170 to 350, each moving the held pointer 10 pixels.
		for(int y = 170; y <= 350; y += 10)
		{
			Play.run("down 320 " + y);
		}
		Play.run("up");
		float released = item.position.y;
		Assert.True(released > start + 3);

		Play.run("wait 0.3");
		float early = item.position.y;
		Play.run("wait 0.3");
		float later = item.position.y;
		// The rise over the second 0.3 seconds is smaller than over the first but still positive,
		// so the items are still coasting and slowing.
		Assert.True(early - released > later - early && later > early);

		Play.run("wait 3");
		int inactive = 0;
		for(int i = 0; i < 8; i++)
		{
			GameObject listItem = Play.named("item" + i);
			float y = listItem.transform.position.y;
			// The frame spans -2 to 2; edges are judged on the centre, half an item inside.
			if(y > 2.1f || y < -2.1f)
			{
				Assert.False(listItem.active);
				inactive++;
			}
			// Items between 1.3 and 2.1 from the centre are not checked either way.
			if(y < 1.3f && y > -1.3f)
			{
				Assert.True(listItem.active);
			}
		}
		Assert.True(inactive > 0);
	}

	[Fact]
	public void holdingStillFillsTheSpinnerAndTheReleaseActivatesTheItemUnderIt()
	{
		Play.load("list");
		Play.run("wait 1");
		// item2 is 0.8 high and centred on y 0, under the middle of the screen.
		Transform item = Play.named("item2").transform;
		Vector3 scale = item.localScale;
		Vector3 position = item.position;

		// A tap lets go before the spinner fills: nothing is activated.
		Play.run("down 320 240", "wait 0.2", "up", "wait 0.7");
		// An unchanged localScale means the tap activated nothing.
		Play.near(scale, item.localScale);

		Play.run("down 320 240", "wait 0.7");
		BBSpinningIndicator spinner = (BBSpinningIndicator)GameObject.Find("spinner(Clone)").GetComponent(typeof(BBSpinningIndicator));
		Assert.All(spinner.wedges, wedge => Assert.True(wedge.active));
		Play.run("up", "wait 0.7");
		Assert.Null(GameObject.Find("spinner(Clone)"));
		// Activation scales the item by 5 and moves it 0.5 down z, and the next hold and release
		// undoes both.
		Play.near(scale * 5, item.localScale);
		Play.near(position + new Vector3(0, 0, -0.5f), item.position);

		Play.run("down 320 240", "wait 0.7", "up", "wait 0.7");
		Play.near(scale, item.localScale);
		Play.near(position, item.position);
	}
}

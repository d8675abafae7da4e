/*
 * Tests where the grid and scatter levels put their four molecules. On the grid, each starts at
 * (0, 0, -0.15) and flies to its cell. In the scatter level, each lands within radius 4 of the z
 * axis, at a lower z than the one before.
 */
using UnityEngine;
using Xunit;

public class MoleculeTests {

	[Fact]
	public void eachGridMoleculeFliesFromTheOriginToItsCell()
	{
		Play.load("grid");
		// Steps 0.01 seconds at a time until the last molecule exists; named finds it even while
		// it is inactive.
		while(Play.named("molecule3(Clone)") == null)
		{
			Play.run("wait 0.01");
		}
		for(int i = 0; i < 4; i++)
		{
			Play.near(new Vector3(0, 0, -0.15f), Play.named("molecule" + i + "(Clone)").transform.position);
		}

		Play.run("wait 0.6");
		// Cells 1 wide with a 0.1 gutter, four columns and three rows about the origin.
		for(int i = 0; i < 4; i++)
		{
			// Column 1.1i - 2.2 and row 1.65 - 1.1(i mod 3): molecule 0 goes to (-2.2, 1.65), and
			// molecule 3 wraps back to the top row at (1.1, 1.65).
			Play.near(new Vector3(1.1f * i - 2.2f, 1.65f - 1.1f * (i % 3), -0.15f), Play.named("molecule" + i + "(Clone)").transform.position);
		}
	}

	[Fact]
	public void eachScatteredMoleculeLandsInsideTheRadiusDeeperThanTheLast()
	{
		Play.load("scatter");
		Play.run("wait 1.5");
		float lastZ = 0;
		for(int i = 0; i < 4; i++)
		{
			Vector3 position = Play.named("molecule" + i + "(Clone)").transform.position;
			// 16 is 4 squared; z is left out of the check.
			Assert.True(new Vector3(position.x, position.y, 0).sqrMagnitude <= 16);
			Assert.True(position.z < lastZ);
			lastZ = position.z;
		}
		// The last molecule ends at z -0.18, to four decimal places.
		Assert.Equal(-0.18f, lastZ, 4);
	}
}

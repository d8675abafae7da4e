/*
 * Drives the chain level through its own input commands. Pressing a molecule's control-face
 * buttons puts a copy under the chain. Pressing the chain scatters the copies with one linker
 * each, and pressing it again undoes that. A drag between linkers forms a link that a breaker
 * removes. Each test loads the level afresh and keeps the chain object in a field that the helpers
 * and later asserts share. pointOn searches the screen for a spot where a target can be touched,
 * and objectMode reads the touch manager's non-public flag by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ChainTests {

	GameObject chain;

	/// <summary>
	/// The chain level with molecules 0 (a wide texture) and 1 (a tall one) added to the chain.
	/// </summary>
	void loadChainOfTwo()
	{
		Play.load("chain");
		Play.run("wait 1");
		chain = GameObject.Find("chain");
		pressChainButton(0);
		pressChainButton(1);
		Play.run("wait 0.5");
	}

	void pressChainButton(int molecule)
	{
		// The level's molecules carry one (Clone) suffix, and a copy made by the chain carries a
		// second one, as in molecule0(Clone)(Clone).
		BBSmallecule source = (BBSmallecule)GameObject.Find("molecule" + molecule + "(Clone)").GetComponent(typeof(BBSmallecule));
		// Presses every child of the control face in turn; the first test expects the face to have
		// no children afterwards.
		foreach(Transform button in source.controlFace.transform)
		{
			Play.press(button.gameObject);
		}
	}

	static bool objectMode()
	{
		// Reads a non-public instance field; if the field is renamed, GetField returns null and
		// GetValue throws.
		return (bool)typeof(BBTouchEventManager).GetField("objectMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BBTouchEventManager.instance);
	}

	/// <summary>
	/// A screen point whose ray meets the target first on the touchable layer.
	/// </summary>
	static string pointOn(GameObject target)
	{
		// The centre's z is its depth from the camera, while each sampled point has z 0. Every
		// distance below therefore carries the same z² term, so points are ranked by screen
		// distance alone.
		Vector3 centre = Camera.main.WorldToScreenPoint(target.transform.position);
		Vector3 best = Vector3.zero;
		float bestDistance = Mathf.Infinity;
		// Samples a 640 by 480 screen every 4 pixels, 160 by 120 rays, so a target smaller than
		// that spacing on screen can be missed.
		for(int x = 0; x < 640; x += 4)
		{
			for(int y = 0; y < 480; y += 4)
			{
				Vector3 point = new Vector3(x, y, 0);
				RaycastHit hit;
				// Only the Touchable layer's bit is in the mask, and the nearest hit must be the
				// target itself, so a point where another touchable object lies in front is
				// rejected.
				if(Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Touchable"))
					&& hit.transform == target.transform && (point - centre).sqrMagnitude < bestDistance)
				{
					best = point;
					bestDistance = (point - centre).sqrMagnitude;
				}
			}
		}
		// bestDistance stays infinite only when no sampled ray reached the target first.
		Assert.True(bestDistance < Mathf.Infinity, target.name + " can't be touched");
		return Play.at(best);
	}

	[Fact]
	public void aChainButtonPutsACopyUnderTheChainAtItsTexturesAspect()
	{
		Play.load("chain");
		Play.run("wait 1");
		chain = GameObject.Find("chain");
		GameObject source = GameObject.Find("molecule0(Clone)");
		pressChainButton(0);

		GameObject copy = GameObject.Find("molecule0(Clone)(Clone)");
		// Straight after the press, the copy is at scale 1 and sits 0.01 further along z than the
		// chain.
		Play.near(Vector3.one, copy.transform.lossyScale);
		Play.near(chain.transform.position + new Vector3(0, 0, 0.01f), copy.transform.position);

		// A reverse start while the aspect change runs is ignored.
		Play.run("send molecule0(Clone)(Clone) startMoveReverse", "wait 0.5");
		Assert.Same(chain.transform, copy.transform.parent);
		Vector3 scale = copy.transform.lossyScale;
		// Ratio 2 and area 1 give x = √2 ≈ 1.414 and y = 1/√2 ≈ 0.707, so the copy takes the
		// texture's aspect while its area stays 1.
		Assert.Equal(2, scale.x / scale.y, 3);
		Assert.Equal(1, scale.x * scale.y, 3);
		// The button press leaves both control faces empty, the source's and the copy's.
		Assert.Empty(((BBSmallecule)source.GetComponent(typeof(BBSmallecule))).controlFace.transform);
		Assert.Empty(((BBSmallecule)copy.GetComponent(typeof(BBSmallecule))).controlFace.transform);

		pressChainButton(1);
		// The second copy stacks 0.5 lower and 0.01 further along z than the first.
		Play.near(chain.transform.position + new Vector3(0, -0.5f, 0.02f), GameObject.Find("molecule1(Clone)(Clone)").transform.position);
	}

	[Fact]
	public void theChainScattersItsCopiesWithALinkerEachAndBackUndoesIt()
	{
		loadChainOfTwo();
		GameObject[] copies = { GameObject.Find("molecule0(Clone)(Clone)"), GameObject.Find("molecule1(Clone)(Clone)") };
		GameObject factoryMolecule = GameObject.Find("molecule2(Clone)");
		Play.press(chain);
		Play.run("wait 1");

		Vector3 cameraPosition = Camera.main.transform.position;
		foreach(GameObject copy in copies)
		{
			Assert.Null(copy.transform.parent);
			Vector3 offset = copy.transform.position - cameraPosition;
			// 25 is 5 squared, so each copy lands within 5 units of the camera in x and y, with z
			// ignored.
			Assert.True(offset.x * offset.x + offset.y * offset.y <= 25);
			Assert.Equal(LayerMask.NameToLayer("Touchable"), copy.layer);
		}
		// The linkers come in Host.objects() order, and the asserts below expect that order to
		// match the copies'.
		GameObject[] linkers = Host.objects().FindAll(go => go.GetComponent(typeof(BBChainLinker)) != null).ToArray();
		Assert.Equal(2, linkers.Length);
		Assert.Same(copies[0], ((BBChainLinker)linkers[0].GetComponent(typeof(BBChainLinker))).molecule);
		Assert.Same(copies[1], ((BBChainLinker)linkers[1].GetComponent(typeof(BBChainLinker))).molecule);
		// Scattering hides the factory molecule, switches the chain's texture to back, shows the
		// print button and turns object mode on.
		Assert.False(factoryMolecule.active);
		Assert.Equal("back", chain.renderer.material.mainTexture.name);
		Assert.True(GameObject.Find("printButton").active);
		Assert.True(objectMode());

		Play.press(chain);
		// Object's == treats a destroyed object as null, so this checks that the second press
		// destroyed the copies and linkers rather than only detaching them.
		Assert.True(copies[0] == null && copies[1] == null && linkers[0] == null && linkers[1] == null);
		Assert.True(factoryMolecule.active);
		Assert.Equal("chain", chain.renderer.material.mainTexture.name);
		Assert.Equal(LayerMask.NameToLayer("Control"), chain.layer);
		Assert.Null(GameObject.Find("printButton"));
		Assert.False(objectMode());
	}

	[Fact]
	public void aDragBetweenLinkersLinksThemAndTheBreakerBreaksTheLink()
	{
		loadChainOfTwo();
		Play.press(chain);
		Play.run("wait 1");
		GameObject[] linkers = Host.objects().FindAll(go => go.GetComponent(typeof(BBChainLinker)) != null).ToArray();
		// The first linker's renderer is its line, and point 1 is the end that follows the drag.
		LineRenderer line = (LineRenderer)linkers[0].renderer;
		string from = pointOn(linkers[0]);
		string to = pointOn(linkers[1]);

		// Released over nothing, the line falls back and no link forms.
		Play.run("down " + from, "down 1 1", "up", "wait 0.1");
		// named also finds inactive objects, so null means no breaker exists at all.
		Assert.Null(Play.named("chainBreaker(Clone)"));
		Play.near(linkers[0].transform.position, line.GetPosition(1));

		Play.run("down " + from, "down " + to, "up", "wait 0.1");
		Play.near(linkers[1].transform.position, line.GetPosition(1));
		GameObject breaker = GameObject.Find("chainBreaker(Clone)");
		// The breaker sits halfway between the two linkers.
		Play.near(Vector3.Lerp(linkers[0].transform.position, linkers[1].transform.position, 0.5f), breaker.transform.position);

		// Tapping the breaker destroys it and sends the line's end back to its own linker.
		Play.run("down " + pointOn(breaker), "up", "wait 0.1");
		Assert.True(breaker == null);
		Play.near(linkers[0].transform.position, line.GetPosition(1));
	}
}

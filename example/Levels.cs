/*
 * Levels are built by code rather than loaded from scene files. start names the two user layers
 * and registers build as Host's level builder, then loads the first level. After that, every
 * Host.load calls build into an empty scene, including one queued by Application.LoadLevel. build
 * always makes a camera and the touch singletons, then hands off to one helper per level name. The
 * helpers create objects through make, reach components through get, and remove template objects
 * with Host.prefab so that only their copies take part in the scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each level as a loaded scene would: its objects, their components, the public fields that
/// the scene sets and blank placeholder textures.
/// </summary>
public static class Levels {

	/// <summary>
	/// User layers 8 and 9, named in start. BBTouchEventManager looks these layers up by the names
	/// "Touchable" and "Control" to build its raycast mask.
	/// </summary>
	const int touchable = 8;
	const int control = 9;

	/// <summary>
	/// Three aspect ratios: 2:1, 1:2 and 1:1. molecules and list cycle through them with i % 3.
	/// </summary>
	static Texture[] pictures = { texture("wide", 256, 128), texture("tall", 128, 256), texture("square", 128, 128) };

	public static void start(string level)
	{
		// The names and the builder must be set before Host.load, because load invokes
		// levelBuilder right away and a null delegate would throw.
		Host.layerNames[touchable] = "Touchable";
		Host.layerNames[control] = "Control";
		Host.levelBuilder = build;
		Host.load(level);
	}

	static void build(string level)
	{
		// The camera keeps its default rotation, so it looks along +z and objects near z = 0 are
		// 10 units in front of it.
		GameObject camera = make("Main Camera", null, new Vector3(0, 0, -10), Vector3.one, 0, typeof(Camera));
		// Made in every level, so the instance properties of both singletons find exactly one copy
		// of each.
		make("touchManager", null, Vector3.zero, Vector3.one, 0, typeof(BBTouchEventManager), typeof(BBNotificationServer));
		switch(level)
		{
			case "menu": menu(); break;
			case "grid": molecules(null, typeof(BBGridLayout)); break;
			// molecules returns the layout object, so its BBScatterLayout can be configured here.
			case "scatter": get<BBScatterLayout>(molecules(null, typeof(BBScatterLayout))).scatterRadius = 4; break;
			case "chain": chain(); break;
			case "list": list(); break;
			case "look":
				camera.AddComponent(typeof(MouseLook));
				make("PreloadCamera", null, new Vector3(1, 2, -8), Vector3.one, 0);
				break;
			// An unknown name leaves only the camera and the touch manager in the scene.
			default: Console.WriteLine("no level named " + level); break;
		}
	}

	static void menu()
	{
		GameObject ragButton = make("RAGButton", null, new Vector3(5, -3.5f, 0), Vector3.one, 0, typeof(Renderer), typeof(Collider), typeof(BBRAGMenuExpander), typeof(BBBallTrigger));
		ragButton.renderer.material.mainTexture = texture("rag", 64, 64);
		ragButton.collider.isTrigger = true;
		// RAGMenu has no parent, so it starts at the button's world position. It is scaled by 0.1,
		// which shrinks every child placed within it.
		GameObject ragMenu = make("RAGMenu", null, ragButton.transform.position, Vector3.one * 0.1f, 0);
		get<BBRAGMenuExpander>(ragButton).RAGMenu = ragMenu;

		string[] names = { "grid", "scatter", "chain", "list", "look", "cancel", "plain" };
		for(int i = 0; i < names.Length; i++)
		{
			// With i - 3, the seven items sit at local x from -3 to 3, centred on the menu.
			GameObject item = make(names[i], ragMenu, new Vector3(i - 3, 0, 0), Vector3.one * 0.8f, 0, typeof(Renderer), typeof(Collider), typeof(BBMenuButton));
			item.renderer.material.mainTexture = texture("up", 64, 64);
			BBMenuButton button = get<BBMenuButton>(item);
			button.downTexture = texture("down", 64, 64);
			// "plain" is the only item left without a BBMenuButtonAction. Each other item passes
			// its own name as levelName, and the first five names match cases in build.
			button.immediateAction = names[i] != "plain";
			if(button.immediateAction)
			{
				BBMenuButtonAction action = (BBMenuButtonAction)item.AddComponent(typeof(BBMenuButtonAction));
				action.levelName = names[i];
				action.isCancel = names[i] == "cancel";
			}
		}

		// The bounce dips the ball into the RAG button's trigger.
		GameObject ball = make("ball", null, new Vector3(5, -3.5f, 1.6f), Vector3.one, 0, typeof(Rigidbody), typeof(Collider), typeof(BBAnimatableObject), typeof(BBBouncer));
		// The ball and the button share x and y. Their unit boxes overlap in z only once the
		// ball's centre drops below 1.0: its box spans 1.1 to 2.1 at the start, while the button's
		// spans -0.5 to 0.5.
		get<BBBouncer>(ball).bounceDist = -1;
		// A scene can't fill the protected list of steps, so the host queues the bouncer as a script would.
		get<BBAnimatableObject>(ball).addMovement(get<BBBouncer>(ball));
	}

	/// <summary>
	/// Molecule prefabs, the factory that makes them and the layout that places them.
	/// </summary>
	static GameObject molecules(GameObject chainButtonPrefab, Type layout)
	{
		GameObject[] prefabs = new GameObject[4];
		for(int i = 0; i < prefabs.Length; i++)
		{
			// The touchable layer lets the touch raycast reach molecules in both object and
			// control mode.
			GameObject molecule = make("molecule" + i, null, Vector3.zero, new Vector3(1, 1, 0.1f), touchable, typeof(Renderer), typeof(Collider), typeof(BBSmallecule), typeof(BBGridPlacement));
			molecule.renderer.material.mainTexture = pictures[i % 3];
			BBSmallecule smallecule = get<BBSmallecule>(molecule);
			// The face sits at local z -1, which places it in front of its molecule as the camera
			// sees it.
			smallecule.controlFace = make("controlFace", molecule, new Vector3(0.35f, -0.35f, -1), Vector3.one, touchable);
			// For grid and scatter this is null, so BBSmallecule.startup creates no chain button.
			smallecule.chainButtonPrefab = chainButtonPrefab;
			get<BBGridPlacement>(molecule).columnIndex = i;
			// Grid cells for molecules 0 to 3: (0,0), (1,1), (2,2) and (3,0).
			get<BBGridPlacement>(molecule).rowIndex = i % 3;
			// Host.prefab also removes controlFace from the scene. Only the factory's copies are
			// updated and touched.
			Host.prefab(molecule);
			prefabs[i] = molecule;
		}
		get<BBMoleculeFactory>(make("factory", null, Vector3.zero, Vector3.one, 0, typeof(BBMoleculeFactory))).moleculePrefabs = prefabs;
		return make("layout", null, Vector3.zero, Vector3.one, 0, layout);
	}

	static void chain()
	{
		// Deep, so that the breaker is nearer than the linkers around it.
		GameObject breaker = make("chainBreaker", null, Vector3.zero, Vector3.one * 0.5f, touchable, typeof(Collider), typeof(BBSmalleculeButton));
		// With the 0.5 scale, the box is 5 units deep while being 0.5 wide and high.
		breaker.collider.size = new Vector3(1, 1, 10);
		Host.prefab(breaker);
		GameObject linker = make("chainLinker", null, Vector3.zero, Vector3.one, touchable, typeof(LineRenderer), typeof(Collider), typeof(BBChainLinker));
		get<BBChainLinker>(linker).chainBreakerPrefab = breaker;
		Host.prefab(linker);
		// On the control layer, the touch raycast skips these buttons while the manager is in
		// object mode.
		GameObject chainButton = make("chainButton", null, Vector3.zero, Vector3.one * 0.25f, control, typeof(Renderer), typeof(Collider), typeof(BBSmalleculeButton));
		Host.prefab(chainButton);
		molecules(chainButton, typeof(BBGridLayout));

		// Nearer than the scattered molecules, so that the back button stays reachable.
		GameObject chain = make("chain", null, new Vector3(-3.5f, 2.5f, -3), new Vector3(1.2f, 0.6f, 0.1f), control, typeof(Renderer), typeof(Collider), typeof(BBChain), typeof(BBSmalleculeButton));
		get<BBChain>(chain).chainLinkerPrefab = linker;
		BBChainManager manager = get<BBChainManager>(make("chainManager", null, Vector3.zero, Vector3.one, 0, typeof(BBChainManager)));
		manager.chain = chain;
		// Layer 0 is not in the touch manager's mask, so this object is never touched.
		manager.printButton = make("printButton", null, new Vector3(-3.5f, 1.8f, -3), new Vector3(1.2f, 0.6f, 0.1f), 0, typeof(Renderer));
		manager.chainTexture = texture("chain", 64, 32);
		manager.backTexture = texture("back", 64, 32);
	}

	static void list()
	{
		GameObject spinner = make("spinner", null, Vector3.zero, Vector3.one * 0.3f, 0, typeof(BBSpinningIndicator));
		GameObject[] wedges = new GameObject[4];
		for(int i = 0; i < wedges.Length; i++)
		{
			// i % 2 and i / 2 (integer division) place the four wedges at (±0.5, ±0.5), a 2 x 2
			// grid around the spinner.
			wedges[i] = make("wedge" + i, spinner, new Vector3(i % 2 - 0.5f, i / 2 - 0.5f, 0), Vector3.one * 0.5f, 0, typeof(Renderer));
		}
		get<BBSpinningIndicator>(spinner).wedges = wedges;
		Host.prefab(spinner);

		// At z 0.2 the frame lies behind the items at z 0. Because the items are on layer 0, the
		// touch ray can only hit the frame.
		GameObject frame = make("listFrame", null, new Vector3(0, 0, 0.2f), new Vector3(2, 4, 0.1f), touchable, typeof(Collider), typeof(BBListFrame));
		get<BBListFrame>(frame).spinningIndicatorPrefab = spinner;
		GameObject list = make("list", null, Vector3.zero, Vector3.one, 0, typeof(BBList));
		get<BBList>(list).listFrame = frame;
		float[] heights = { 0.6f, 1, 0.8f };
		for(int i = 0; i < 8; i++)
		{
			// Heights cycle 0.6, 1 and 0.8. Item 3, for example, is 0.6 high.
			GameObject item = make("item" + i, list, Vector3.zero, new Vector3(2, heights[i % 3], 0.1f), 0, typeof(Renderer), typeof(Collider), typeof(BBListecule));
			item.renderer.material.mainTexture = pictures[i % 3];
		}
	}

	/// <summary>
	/// With a parent, position and scale are local to it.
	/// </summary>
	static GameObject make(string name, GameObject parent, Vector3 position, Vector3 scale, int layer, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			// The parent is set before localPosition and localScale so that both are interpreted
			// relative to it.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = position;
		go.transform.localScale = scale;
		go.layer = layer;
		foreach(Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	static T get<T>(GameObject go) where T : Component
	{
		// Returns null when the object has no component of type T or of a type derived from it.
		return (T)go.GetComponent(typeof(T));
	}

	static Texture texture(string name, int width, int height)
	{
		// A blank texture that carries only a name and a size. BBSmallecule.autoAspect reads the
		// size, so "wide" gives an aspect ratio of 256 / 128 = 2.
		Texture t = new Texture();
		t.name = name;
		t.width = width;
		t.height = height;
		return t;
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Makes one molecule from each prefab in turn, where that prefab stands, and can hide and show all
/// it has made.
/// </summary>
public class BBMoleculeFactory : MonoBehaviour {

	private static BBMoleculeFactory sharedFactoryInstance;
	public static BBMoleculeFactory instance {
		get {
			if(sharedFactoryInstance == null) {
				sharedFactoryInstance = FindObjectOfType(typeof(BBMoleculeFactory)) as BBMoleculeFactory;
				if (sharedFactoryInstance == null) {
					Debug.Log("Could not locate a BBMoleculeFactory object. You have to have exactly one BBMoleculeFactory in the scene.");
				}
			}
			return sharedFactoryInstance;
		}
	}

	public GameObject[] moleculePrefabs;

	int nextIndex = 0;

	ArrayList molecules = new ArrayList();

	/// <summary>
	/// Returns null once every prefab has been made.
	/// </summary>
	public GameObject nextMolecule()
	{
		if(nextIndex >= moleculePrefabs.Length)
		{
			return null;
		}
		GameObject prefab = moleculePrefabs[nextIndex];
		nextIndex++;

		GameObject molecule = (GameObject)Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
		molecules.Add(molecule);
		return molecule;
	}

	public void deactivateAll()
	{
		foreach(GameObject molecule in molecules)
		{
			molecule.SetActiveRecursively(false);
		}
	}

	public void activateAll()
	{
		foreach(GameObject molecule in molecules)
		{
			molecule.SetActiveRecursively(true);
		}
	}
}

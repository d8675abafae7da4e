/*
 * Holds the grid cell a grid layout assigns to this molecule.
 */
using UnityEngine;

public class BBGridPlacement : MonoBehaviour {

	public int columnIndex;

	public int rowIndex;
}

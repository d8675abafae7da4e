/*
 * Lays out factory molecules on a centred grid of rows and columns at a fixed depth. Start takes
 * the factory singleton and runs placeObjects, which pulls molecules one at a time until the
 * factory returns null. For each one it waits until the molecule stops moving, and uses the first
 * molecule's collider size as the cell size. Each molecule that carries a grid cell then animates
 * from the centre to that cell.
 */
using UnityEngine;
using System.Collections;

public class BBGridLayout : MonoBehaviour {
	
	BBMoleculeFactory factory;

	public int rows = 3;

	public int columns = 4;

	public float gutter = 0.1f;

	public float zDepth = -0.15f;

	public float animateTime = 0.5f;

	/// <summary>
	/// Cells stay 1 by 1 until the first molecule's collider bounds replace them, so every cell has
	/// the size of that first molecule.
	/// </summary>
	float cellWidth = 1;

	float cellHeight = 1;

	// Use this for initialization
	void Start () {
	
		factory = BBMoleculeFactory.instance;
		StartCoroutine(placeObjects());
	}

	IEnumerator placeObjects()
	{
		GameObject molecule;

		bool first = true;

		yield return new WaitForSeconds(0.2f);

		molecule = factory.nextMolecule();
		while( molecule != null)
		{
			BBSmallecule sm = (BBSmallecule)molecule.GetComponent(typeof(BBSmallecule));
			// Polls every 0.03 seconds so a new move and new scale settings are not applied while
			// an earlier movement is still running.
			while( sm.isMoving)
			{
				yield return new WaitForSeconds(0.03f);
			}
			sm.activeScaleFactor = 2.5f;
			sm.activeZMovement = -0.45f;
			if( first )
			{
				Vector3 mbounds = molecule.collider.bounds.size;
				cellWidth = mbounds.x;
				cellHeight = mbounds.y;
				first = false;
			}
			// Molecules without a BBGridPlacement are still taken from the factory but are left
			// where they are.
			BBGridPlacement p = (BBGridPlacement)molecule.gameObject.GetComponent(typeof(BBGridPlacement));
			if( p != null )
			{
				placeMolecule(molecule, p.columnIndex, p.rowIndex, true);
			}

			molecule = factory.nextMolecule();
		}


	}


	// Update is called once per frame
	void Update () {
	
	}

	void placeMolecule(GameObject molecule, int column, int row, bool animate)
	{
		Vector3 position = positionAt(column, row);
		if( animate )
		{
			// Animated placement always starts from the grid centre at zDepth, whatever the
			// molecule's previous position.
			molecule.transform.position = new Vector3(0,0,zDepth);
			placeMolecule(molecule, position);
		}
		else
		{
			molecule.transform.position = position;
		}
	}

	void placeMolecule(GameObject molecule, Vector3 newPosition)
	{
		BBObjectTransformer xform = (BBObjectTransformer)molecule.AddComponent(typeof(BBObjectTransformer));
		// The transformer takes a relative offset, so it is computed from the position just set
		// above.
		xform.moveAmount = newPosition - molecule.transform.position;
		BBSmallecule m = (BBSmallecule)molecule.gameObject.GetComponent(typeof(BBSmallecule));
		if(m != null)
		{
			m.addMovement(xform);
			m.autoDestroy = true;

			m.startMove();
		}
	}

	Vector3 positionAt(int column, int row)
	{

		// The row and column offsets centre the grid on the origin. With 3 rows, 4 columns, 1 by 1
		// cells and a 0.1 gutter, columnOffset is 2.2, so column 0 sits at x = -2.2 and column 3
		// at x = 1.1. rowOffset is 1.65, so row 0 sits at y = 1.65 and row 2 at y = -0.55.
		float rowOffset = (rows*cellHeight + gutter*rows)/2 ;

		float columnOffset = (columns*cellWidth + gutter*columns)/2 ;


		float x = column*cellWidth + gutter*column - columnOffset;
		float y = rowOffset - (row*cellHeight + gutter*row);

		Vector3 pos = new Vector3(x, y, zDepth);

		return pos;
	}


}

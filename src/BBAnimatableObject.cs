using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the added movers one after another, forward or in reverse; animationDidFinish advances the
/// sequence by calling nextMove.
/// </summary>
public class BBAnimatableObject : MonoBehaviour {
	private int movementIndex;
	private int movementInc = 1;
	public bool isMoving;
	public bool autoDestroy;
	protected ArrayList movements = new ArrayList();

	public void addMovement(Component move) {
		movements.Add(move);
	}

	public void startMove() {
	    if (movements.Count == 0) {
	        return;
	    }
		isMoving = true;
		movementIndex = 0;
		movementInc = 1;
		nextMove();
	}

	public void startMoveReverse() {
	    if (movements.Count == 0) {
	        return;
	    }
		isMoving = true;
		movementIndex = movements.Count - 1;
		movementInc = -1;
		nextMove();
	}

	public void nextMove() {
	    if (movements.Count == 0) {
	        return;
	    }

		// An index past either end means the sequence has run out in the current direction.
		if (movementIndex < 0 || movementIndex > movements.Count-1) {
			moveComplete();
			return;
		}

		// The cast expects every added Component to be a BBObjectMover, though addMovement accepts
		// any Component.
		BBObjectMover mover = (BBObjectMover)movements[movementIndex];
		if (movementInc > 0) {
			mover.startAnimation();
		} else {
			mover.startReverse();
		}
		// The index moves after the start, so the next nextMove call picks the following mover.
		movementIndex += movementInc;
	}

	public virtual void moveComplete() {
		isMoving = false;
		// A forward run keeps its movers unless autoDestroy is set; a reverse run always destroys
		// and clears them before movementDidFinish.
		if (movementInc <= 0 || autoDestroy) {
			Component m;
			IEnumerator i = movements.GetEnumerator();
			while (i.MoveNext()) {
				m = (Component)i.Current;
				Destroy(m);
			}

			movements.Clear();
			movementDidFinish();
		}
	}

	public virtual void movementDidFinish() {}

	/// <summary>
	/// The mover argument is ignored; the next mover comes from movementIndex.
	/// </summary>
	public void animationDidFinish(Component mover) {
		nextMove();
	}
}

/*
 * Plays a queue of BBSimpleAnimation steps one after another, first to last or last to first, on a
 * temporary pivot object that this object is parented to. Each step runs in a coroutine that sets
 * up the lerp, feeds it the fraction of animationTime elapsed, finishes it, and then starts the
 * next step. When the index runs off either end, the original parent is restored, the pivot is
 * destroyed, notificationMessage is sent and the queue is emptied, so steps must be added again
 * before the next start.
 */
using UnityEngine;
using System.Collections;

public class BBObjectAnimation : MonoBehaviour
{
	public Vector3 pivotPosition;
	
	public bool animateInWorldSpace = true;
	
	public float animationTime = 0.25f;
	
	public string notificationMessage = "animationDidComplete";

	protected ArrayList movements = new ArrayList();
	private int movementIndex = 0;
	/// <summary>
	/// This is +1 when playing forward and -1 when playing in reverse, and it is added to
	/// movementIndex after each step starts.
	/// </summary>
	private int movementInc = 1;
	
	protected bool isMoving;
	
	private BBSimpleAnimation currentAnimation;
	
	private GameObject pivot;
	private Transform saveParent;
	
	protected virtual void setupPivot()
	{
		if(pivot == null)
		{
			pivot = new GameObject();
			pivot.name = "OAPivot " + gameObject.name;
			pivot.transform.position = pivotPosition;
		}
		
		saveParent = gameObject.transform.parent;
		
		// orphan them, attach the pivot to this node's parent
		gameObject.transform.parent = null;
		pivot.transform.parent = null;
		
		if(!animateInWorldSpace)
		{
			pivot.transform.parent = saveParent;
		}
		
		// parent to the pivot
		gameObject.transform.parent = pivot.transform;
	}	
	protected virtual void finishPivot()
	{
		// unparent
		gameObject.transform.parent = saveParent;
		pivot.transform.parent = null;
		// A destroyed object compares equal to null in Unity, so the next setupPivot builds a
		// fresh pivot at pivotPosition.
		Destroy(pivot);
	}
	
	public void addMovement(BBSimpleAnimation mover)
	{
		movements.Add(mover);
	}
	
	public void startMove()
	{
		// This guard keeps a second chain from starting while one is running and sharing the same
		// pivot and index.
		if( isMoving )
		{
			return;
		}
		
		if( movements.Count == 0 )
		{
			return;
		}
		
		setupPivot();
		isMoving = true;
		
		movementIndex = 0;
		movementInc = 1;
		
		nextMove();
	}
	public void startMoveReverse()
	{
		if( isMoving )
		{
			return;
		}
		
		if( movements.Count == 0 )
		{
			return;
		}
		
		setupPivot();
		isMoving = true;
		
		movementIndex = movements.Count - 1;
		movementInc = -1;
		
		nextMove();
	}
	
	public void nextMove()
	{
		if( movements.Count == 0 )
		{
			return;
		}
	
		// An out-of-range index means the last step in the current direction has already played.
		if( movementIndex < 0 || movementIndex > movements.Count - 1)
		{
			moveComplete();
			return;
		}
		
		BBSimpleAnimation savedCurrentAnimation = (BBSimpleAnimation)movements[movementIndex];
		
		// add to animation manager
		savedCurrentAnimation.animationController = this;
		
		// setup lerping
		savedCurrentAnimation.objectToManipulate = pivot;
		currentAnimation = savedCurrentAnimation;
		
		StartCoroutine(animate());
		
		movementIndex += movementInc;		
	}
	
	public virtual void moveComplete()
	{
		isMoving = false;
		finishPivot();
		
		movementDidFinish();
		
		// Emptying the queue makes each chain play only once.
		movements.Clear();
	}
	
	public virtual void movementDidFinish()
	{
		gameObject.SendMessage(notificationMessage, SendMessageOptions.DontRequireReceiver);	
	}
	
	IEnumerator animate()
	{
		currentAnimation.setupLerp();
		
		float startTime = Time.time;
		
		float fracComplete = (Time.time - startTime) / animationTime;
		
		while(fracComplete <= 1)
		{
			// The last pass can exceed 1. For example, with animationTime 0.25 and 0.26 s elapsed,
			// lerpInternal gets 1.04 and the loop then ends.
			fracComplete = (Time.time - startTime) / animationTime;
			currentAnimation.lerpInternal(fracComplete);
			
			yield return new WaitForSeconds(0.01f);
		}
		
		currentAnimation.finishLerp();
		
		animationDidFinish();
	}
	
	public void animationDidFinish()
	{
		// These references are cleared so the finished step no longer points at this controller or
		// the pivot.
		if(currentAnimation != null)
		{
			currentAnimation.animationController = null;
			currentAnimation.objectToManipulate = null;
		}
		
		nextMove();
	}
}

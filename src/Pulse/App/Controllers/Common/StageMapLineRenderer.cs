/*
 * Builds the points of a UI line that runs through this object's active child rect transforms in
 * sibling order. A child carrying an active LineSegment adds that segment's own points after its
 * position. Between every other pair of neighbours, a bend point may be inserted, so that the path
 * changes axis instead of running diagonally. A bend is added only when the turn it makes passes
 * the minimum-angle test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
	[ExecuteInEditMode]
	public class StageMapLineRenderer : UILineRenderer
	{
		/// <summary>
		/// When set, the generated path is skipped and the inherited point list is used instead.
		/// </summary>
		[SerializeField]	private bool edit;
		/// <summary>
		/// An axis gap at or below this counts as aligned. It is also how far short of the next
		/// point a bend stops.
		/// </summary>
		[SerializeField]	private float linearThreshold = 30;
		/// <summary>
		/// Smallest angle, in degrees, that IsValidAngle accepts for a turn.
		/// </summary>
		[SerializeField]	private float minimumAngle = 45;

		protected override Vector2[] GetPoints()
		{
			if (edit) {
				return base.GetPoints();
			}

			var queue = new Queue<RectTransform> ();
			var queuedPoints = new List<Vector2> ();

			// Iterating a transform visits its children in sibling order. activeSelf checks only
			// the child's own flag, not whether its parents are active.
			foreach (RectTransform point in transform) {
				if (point.gameObject.activeSelf)
					queue.Enqueue (point);
			}

			while (queue.Count > 0) {
				var curr = queue.Dequeue ();
				Vector2 currPos = CenteredPosition (curr.localPosition.xy ());
				// For the first node there is no previous point, so it stands in for itself.
				Vector2 prevPoint = queuedPoints.Count > 0 ? queuedPoints [queuedPoints.Count - 1] : currPos;

				queuedPoints.Add (currPos);

				var lineSegment = curr.GetComponent<LineSegment> ();
				// A node that draws its own segment gets no bend after it.
				if (lineSegment != null && lineSegment.isActiveAndEnabled) {
					queuedPoints.AddRange (lineSegment.GetPoints ());
					continue;
				}

				// The last node has no successor, so no bend follows it.
				if (queue.Count < 1)
					break;

				var next = queue.Peek ();
				Vector2 nextPos = CenteredPosition (next.localPosition.xy ());

				var diffVec = nextPos - currPos;

				float xDiff = Mathf.Abs (diffVec.x);
				float yDiff = Mathf.Abs (diffVec.y);

				bool nextPointIsValid = true;

				// Checks if either value is within linear threshold
				if (xDiff <= linearThreshold || yDiff <= linearThreshold) {
					// checks if previous point forms a valid angle with current point and new point
					if (IsValidAngle (prevPoint, currPos, nextPos, curr.name))
						continue;

					// A straight run here would turn too sharply. The bend below is then added
					// even if its own angle test fails.
					nextPointIsValid = false;
				}

				Vector2 pivotPoint = currPos;
				// The bend moves along the larger gap first. Example with threshold 30: curr (0,0)
				// and next (100,40) give a pivot at (70,0). The line then rises from there to the
				// next point.
				if (xDiff >= yDiff) {
					pivotPoint.x = NextValue (diffVec.x, pivotPoint.x);
					if (!IsValidAngle (prevPoint, currPos, pivotPoint, curr.name)) {
						pivotPoint = currPos;
						pivotPoint.y = NextValue (diffVec.y, pivotPoint.y);
						// Both bends fail, but a straight run was allowed, so no bend is added and
						// the line goes straight to the next node.
						if (!IsValidAngle (prevPoint, currPos, pivotPoint, curr.name) && nextPointIsValid != false) {
							continue;
						}
					}
				} else {
					pivotPoint.y = NextValue (diffVec.y, pivotPoint.y);
					if (!IsValidAngle (prevPoint, currPos, pivotPoint, curr.name)) {
						pivotPoint = currPos;
						pivotPoint.x = NextValue (diffVec.x, pivotPoint.x);
						if (!IsValidAngle (prevPoint, currPos, pivotPoint, curr.name) && nextPointIsValid != false) {
							continue;
						}
					}
				}
				queuedPoints.Add (pivotPoint);
			}
				
			return queuedPoints.ToArray ();
		}

		Vector2 CenteredPosition(Vector2 vec){
			Vector2 centeredVec = vec;
			centeredVec.x += rectTransform.rect.center.x;
			centeredVec.y += rectTransform.rect.center.y;
			return centeredVec;  
		}

		Vector2 CenteredPosition(){
			return new Vector2(rectTransform.rect.center.x, rectTransform.rect.center.y);  
		}

		bool IsValidAngle(Vector2 prevPoint, Vector2 currPoint, Vector2 nextPoint, string nodeName = "")
		{
			// Each difference vector is shifted by the rect centre before the angle between them
			// is measured.
			Vector2 initialDirection = CenteredPosition () + (currPoint - prevPoint);
			Vector2 finalDirection = CenteredPosition () + (currPoint - nextPoint);
			float angle = Vector2.Angle (initialDirection, finalDirection);
			return angle >= minimumAngle;
		}

		/// <summary>
		/// Lands the pivot the threshold short of the target on one axis. A gap of 100 with
		/// threshold 30 gives curr+70, and a gap of -100 gives curr-70. A gap under the threshold
		/// gives direction 0, so the pivot lands exactly on the target's value.
		/// </summary>
		float NextValue(float differenceVal, float currVal)
		{
			float direction = differenceVal < 0 ? 1 : -1;
			if (Mathf.Abs (differenceVal) < linearThreshold)
				direction = 0;
			return currVal + (differenceVal + linearThreshold * direction);
		}

		void Update()
		{
		}
	}
}

/*
 * Builds the point list for a UI line that joins the active child nodes of this object in sibling
 * order; when edit is set, the base class's points are used instead. Each node contributes its
 * centred position. A node with an enabled LineSegment adds that segment's points. Any other node
 * gets an L-shaped bend toward the next node, unless the two nodes are exactly vertically aligned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [ExecuteInEditMode]
    public class MasteryTreeLineRenderer : UILineRenderer
    {
        [SerializeField]
        private bool edit = false;

        protected override Vector2[] GetPoints()
        {
            if (edit)
            {
                return base.GetPoints();
            }

            var children = new Queue<RectTransform>();
            var usedPoints = new List<Vector2>();

            //Add the first child
            //The starting node NEEDS to be first in the children queue (node_0)
            foreach(RectTransform child in transform)
            {
                if (child.gameObject.activeSelf)
                {
                    children.Enqueue(child);
                }
            }

            //Now go through the children and connect the points
            while (children.Count > 0)
            {
                var child = children.Dequeue();
                var currPoint = CenteredPosition(child.localPosition.xy());
                usedPoints.Add(currPoint);

                var lineSegment = child.GetComponent<LineSegment>();
                if(lineSegment != null && lineSegment.isActiveAndEnabled)
                {
                    usedPoints.AddRange(lineSegment.GetPoints());
                } else
                {
                    //Try to find the next child
                    if(children.Count < 1)
                    {
                        // The last node adds no bend after itself.
                        break;
                    }

                    var nextChild = children.Peek();
                    var nextPoint = CenteredPosition(nextChild.localPosition.xy());
                    var delta = nextPoint - currPoint;

                    if (IsValidAngle(currPoint, nextPoint, child.name))
                    {
                        continue;
                    }

                    // Bend example: current (0,0) and next (100,200) give bend points (0,100) and
                    // (100,100), so the line rises halfway, runs across, then rises to the next
                    // node.
                    var midPoint = currPoint;
                    midPoint += Vector2.up * delta.y / 2.0f;


                    var midPoint2 = midPoint;
                    midPoint2 += Vector2.right * delta.x;

                    usedPoints.Add(midPoint);
                    usedPoints.Add(midPoint2);
                }
            }

            return usedPoints.ToArray();
        }

        private Vector2 CenteredPosition(Vector2 vec)
        {
            var newVec = vec;
            newVec.x += rectTransform.rect.center.x;
            newVec.y += rectTransform.rect.center.y;
            return newVec;
        }

        private bool IsValidAngle(Vector2 currPoint, Vector2 nextPoint, string nodeName = "")
        {
            var connectionPoint = nextPoint - currPoint;

            float w = connectionPoint.magnitude;
            var mirrored = w * Vector2.right;

            var inclinationAngle = Vector2.Angle(mirrored, connectionPoint);

            // True only for a link that is exactly vertical, up or down, because Vector2.Angle
            // returns the unsigned angle to the right-pointing vector.
            return inclinationAngle == 90;
        }

        void Update()
        {

        }
    }
}

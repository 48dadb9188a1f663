/*
 * Supplies extra polyline points for one node of a line drawing. Each serialized point is offset
 * by this object's local position and by the centre of its parent's rect, which puts it in the
 * parent's space. An unset Points array yields an empty result.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class LineSegment : MonoBehaviour
    {
        [SerializeField]
        protected Vector2[] Points;

        protected void OnEnable()
        {
        }

        public virtual Vector2[] GetPoints()
        {
            var points = new List<Vector2>();

            var transformRect =
                transform.parent.GetComponent<RectTransform>();

            //Check nullity
            if (Points == null)
            {
                return points.ToArray();
            }

            //Add the points of this segments so we can make the edges look nice
            foreach (var point in Points)
            {
                // Example: with a local position of (10, 20), a point (5, 0) and a parent rect
                // centre of (-50, -50), the result is (-35, -30).
                var localPos = transform.localPosition.xy() + point;
                localPos.x += transformRect.rect.center.x;
                localPos.y += transformRect.rect.center.y;
                points.Add(localPos);
            }

            return points.ToArray();
        }
    }
}

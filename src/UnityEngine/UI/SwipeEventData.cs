/*
 * Holds a swipe's delta and classifies it as a single direction by its larger axis. A zero delta
 * is NONE. The horizontal and vertical checks test that direction against the HORIZONTAL and
 * VERTICAL flags.
 */
using UnityEngine;

namespace UnityEngine.UI
{

    public class SwipeEventData
    {

        public SwipeEventData()
        {

        }

        /* PROPERTIES */

        public SwipeDirection SwipeDirection
        {
            get
            {
                if (swipeDelta == Vector2.zero)
                {

                    return SwipeDirection.NONE;

                }
                SwipeDirection swipeDirection = SwipeDirection.NONE;
                // Ties go to the horizontal axis. For example, (5,-5) gives RIGHT.
                if (Mathf.Abs(swipeDelta.x) >= Mathf.Abs(swipeDelta.y))
                {

                    // A zero component counts as positive. For example, (0,3) gives UP.
                    swipeDirection = (swipeDelta.x >= 0f) ? SwipeDirection.RIGHT : SwipeDirection.LEFT;

                }
                else
                {

                    swipeDirection = (swipeDelta.y >= 0f) ? SwipeDirection.UP : SwipeDirection.DOWN;

                }

                return swipeDirection;
            }
        }

        public bool IsHorizontal
        {

            // Bitwise test, so SwipeDirection must be a flags enum where HORIZONTAL covers LEFT
            // and RIGHT.
            get { return (this.SwipeDirection & SwipeDirection.HORIZONTAL) != 0; }
        }

        public bool IsVertical
        {

            get { return (this.SwipeDirection & SwipeDirection.VERTICAL) != 0; }
        }

        /* VARIABLES */

        public Vector2 swipeDelta;

    }
}

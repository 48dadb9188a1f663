/*
 * Turns pointer drags into a 2D position read through Position, with optional momentum after
 * release. InitDrag records the pointer, each Drag call moves the position by the
 * screen-normalized pointer delta and stores a capped velocity, and EndDrag starts a
 * constant-deceleration glide that Update advances. With normalizedPositionMovement the glide
 * velocity is recomputed so it stops on a whole-number position. MoveToLastDirection starts the
 * same glide at normalVelocity without input. OnMove reports position changes and OnFinishMovement
 * reports the end of motion.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace BridaFen.Pulse.Presentation.Views
{
    public class Dragger : MonoBehaviour
    {
        [Header("Drag Configuration")]

        [SerializeField][Tooltip("Factor of the real delta position in pixels used to drag")] 
        private float dragFactor = 0.01f;
        /// <summary>
        /// Pointer deltas are scaled by this over the real screen size, e.g. 640 / 1280 = 0.5, so a
        /// 100-pixel swipe counts as 50.
        /// </summary>
        [SerializeField][Tooltip("Fixed Screen Size used to manage pixel density")] 
        private Vector2 fixedScreenSize = new Vector2(640f, 1136f);
        [Tooltip("Drag max position")] 
        public Vector2 MaxPosition = new Vector2(float.MaxValue, float.MaxValue);
        [Tooltip("Drag min position")] 
        public Vector2 MinPosition = new Vector2(float.MinValue, float.MinValue);


        [Header("Post Drag Configuration")]

        [Tooltip("Flag to turn on and off the post drag movement")] 
        [SerializeField] 
        private bool inertia = true;
        [Tooltip("Factor of the real post drag velocity in pixels used to drag")] 
        [SerializeField] 
        private float velocityFactor = 0.1f;
        /// <summary>
        /// Magnitude only; SetAcceleration gives it the sign opposite to the velocity.
        /// </summary>
        [Tooltip("Deceleration of the post drag movement")] [SerializeField] 
        private Vector2 acceleration = new Vector2(14f , 0f);
        /// <summary>
        /// Drag velocity is clamped to this on each axis, so the default y of 0 leaves no vertical
        /// momentum.
        /// </summary>
        [SerializeField][Tooltip("Max velocity to start the post drag movement")] 
        private Vector2 maxVelocity = new Vector2(7f , 0f);

        [Tooltip("Flag to turn on and off the fixed position during the post grag movement")]
        [Header("Normalizaed Position Movement")]
        [SerializeField] 
        private bool normalizedPositionMovement = true;
        /// <summary>
        /// A glide faster than this on either axis is raised to at least normalVelocity.
        /// </summary>
        [SerializeField] [Tooltip("Min post drag velocity that we the dragger has to reach, to to go to the next movement position")] 
        private Vector2 minInertiaVelocity = new Vector2(5f, 0f);
        [Tooltip("Min velocity to move the dragger to the next position.")] [SerializeField] 
        private Vector2 normalVelocity = new Vector2(4f, 0f);
        [Tooltip("Automatic movement direction. If 0, it will follow the previous movement")] [SerializeField] 
        private Vector2 automaticDirection = new Vector2(0f, 0f);

        private float initialTime;
        private Vector2 initialDragPosition;
        private Vector2 finalDragPosition;
        private Vector2 currentAcceleration;
        private Vector2 dragVelocity;
        private Vector2 dragPosition;
        private Vector2 prevVelocity;

        private bool underInertia = false;
        private Vector2 currentInputPosition;
        private bool settingFinalPosition;
        private Vector2 screenSizeFactor;

        public Action OnMove;
        public Action OnFinishMovement;
        public Action<int> OnMinMovement;

        public Vector2 Position
        {
            get { return dragPosition; }
        }

        public Vector2 Velocity
        {
            get { return dragVelocity; }
        }

        /// <summary>
        /// Position is zeroed and motion cleared without raising OnMove; callers must refresh their
        /// own view.
        /// </summary>
        public void Reset()
        {
            SetPosition (Vector2.zero);
            Stop();
        }

        /// <summary>
        /// E.g. 2.6 becomes 3. Mathf.Round sends exact halves to the even neighbour, so 2.5 becomes
        /// 2. OnMove then OnFinishMovement are raised for the snapped value.
        /// </summary>
        public void StopAndFixCurrentPosition()
        {
            Stop();
            dragPosition.x = Mathf.Round (dragPosition.x);
            dragPosition.y = Mathf.Round (dragPosition.y);

            if (OnMove != null)
            {
                OnMove();
            }

            if (OnFinishMovement != null)
            {
                OnFinishMovement();
            }
        }

        /// <summary>
        /// Clears prevVelocity too, so a later MoveToLastDirection with automaticDirection 0 goes
        /// in the positive direction. The position itself is kept.
        /// </summary>
        public void Stop()
        {
            dragVelocity = Vector2.zero;
            prevVelocity = Vector2.zero;
            currentInputPosition = Vector2.zero;

            initialDragPosition = Vector2.zero;
            finalDragPosition = Vector2.zero;
            currentAcceleration = Vector2.zero;

            underInertia = false;
            settingFinalPosition = false;
        }

        public void SetPosition(Vector2 newPosition)
        {
            dragPosition = newPosition;
        }

        Vector2 NormalizeDeltaPosition (Vector2 deltaPosition)
        {
            return new Vector2(deltaPosition.x * screenSizeFactor.x, deltaPosition.y * screenSizeFactor.y);
        }

        void Awake()
        {
            currentInputPosition = Vector2.zero;
            dragVelocity = Vector2.zero;
            dragPosition = Vector2.zero;

            // Screen size is read once here, so later resolution changes do not alter the factor.
            screenSizeFactor = new Vector2(fixedScreenSize.x / Screen.width , fixedScreenSize.y / Screen.height);
        }

        void Update()
        {
            if (inertia && underInertia)
            {
                Accelerate();
            }

            if (settingFinalPosition)
            {
                AddDragPosition(Vector2.zero);
                FixFinalPosition();
            }
        }

        private void ClampDragPosition()
        {
            dragPosition.x = Mathf.Min (dragPosition.x, MaxPosition.x);
            dragPosition.x = Mathf.Max (dragPosition.x, MinPosition.x);
            dragPosition.y = Mathf.Min (dragPosition.y, MaxPosition.y);
            dragPosition.y = Mathf.Max (dragPosition.y, MinPosition.y);
        }

        private void FixFinalPosition()
        {
            Vector2 position = dragPosition;

            dragPosition = position;

            if (dragPosition.x == 0f && dragPosition.y == 0f)
            {
                settingFinalPosition = false;
                if (OnMove != null)
                {
                    OnMove();
                }

                if (OnFinishMovement != null)
                {
                    OnFinishMovement();
                }
            }
        }

        private void Accelerate()
        {
            // Position is computed from the glide's start values and elapsed time (x0 + v t + a
            // t^2 / 2) rather than summed per frame, so frame rate does not change the path.
            float elapsedTime = Time.time - initialTime;
            dragPosition.x = initialDragPosition.x + dragVelocity.x * elapsedTime + 0.5f * currentAcceleration.x * (elapsedTime * elapsedTime);
            dragPosition.y = initialDragPosition.y + dragVelocity.y * elapsedTime + 0.5f * currentAcceleration.y * (elapsedTime * elapsedTime);

            ClampDragPosition();

            float velocityX = dragVelocity.x + currentAcceleration.x * elapsedTime;
            float velocityY = dragVelocity.y + currentAcceleration.y * elapsedTime;

            // Velocity has crossed zero, so that axis stops where it is. This keeps deceleration
            // from reversing the motion.
            if (dragVelocity.x > 0 && velocityX <= 0 || dragVelocity.x < 0 && velocityX >= 0)
            {
                initialDragPosition.x = dragPosition.x;
                dragVelocity.x = 0;
                currentAcceleration.x = 0;
            }

            if (dragVelocity.y > 0 && velocityY <= 0 || dragVelocity.y < 0 && velocityY >= 0)
            {
                initialDragPosition.y = dragPosition.y;
                dragVelocity.y = 0;
                currentAcceleration.y = 0;
            }

            // A release with no velocity ends here on the next frame, raising OnFinishMovement
            // without any OnMove.
            if (dragVelocity.x == 0 && dragVelocity.y == 0)
            {
                underInertia = false;

                if (OnFinishMovement != null)
                {
                    OnFinishMovement();
                }
            }
            else
            {
                if (OnMove != null)
                {
                    OnMove();
                }
            }
        }

        void SetDragVelocity(Vector2 newDragVelocity)
        {
            // E.g. a 100-unit normalized delta times velocityFactor 0.1 gives 10, clamped to 7.
            newDragVelocity.x = Mathf.Clamp (newDragVelocity.x, -maxVelocity.x, maxVelocity.x);
            newDragVelocity.y = Mathf.Clamp (newDragVelocity.y, -maxVelocity.y, maxVelocity.y);
           
            dragVelocity = newDragVelocity;
        }

        void AddDragPosition(Vector2 delta)
        {
            // Every incremental change is clamped to the min/max bounds and reported through
            // OnMove.
            dragPosition += delta;

            ClampDragPosition();

            if (OnMove != null)
            {
                OnMove();
            }
        }

        /// <summary>
        /// Order matters: SetAcceleration needs the velocity's sign, the fix-up may change that
        /// velocity, and prevVelocity stores the result for the next automatic step.
        /// </summary>
        private void StartAcceleration()
        {
            initialTime = Time.time;
            initialDragPosition = dragPosition;

            SetAcceleration();

            if (normalizedPositionMovement)
            {
                FixInitialValocity();
            }

            prevVelocity = dragVelocity;
            underInertia = true;
        }

        private void SetAcceleration()
        {
            // A zero velocity gets a positive acceleration.
            currentAcceleration.x = dragVelocity.x > 0 ? -acceleration.x : acceleration.x;
            currentAcceleration.y = dragVelocity.y > 0 ? -acceleration.y : acceleration.y;
        }

        /// <summary>
        /// Predicts where the glide would stop, rounds that point and picks the speed that stops
        /// exactly on it. E.g. at 1.4 with velocity 3 and deceleration 14, it stops after 3/14 s at
        /// about 1.72, which rounds to 2. The new speed is sqrt(2 * 14 * 0.6), about 4.10.
        /// </summary>
        private void FixInitialValocity()
        {
            float timeToReach0Velocity = currentAcceleration.x  == 0 ? 0 : - dragVelocity.x / currentAcceleration.x;
            float timeToReach0VelocityY = currentAcceleration.y == 0 ? 0 : - dragVelocity.y / currentAcceleration.y;

            if (Mathf.Abs(dragVelocity.x) > minInertiaVelocity.x || Mathf.Abs(dragVelocity.y) > minInertiaVelocity.y)
            {
                dragVelocity.x = dragVelocity.x > 0 ? Mathf.Max(normalVelocity.x, dragVelocity.x) : Mathf.Min (-normalVelocity.x, dragVelocity.x);
                dragVelocity.y = dragVelocity.y > 0 ? Mathf.Max(normalVelocity.y, dragVelocity.y) : Mathf.Min (-normalVelocity.y, dragVelocity.y);
            }

            finalDragPosition = Vector2.zero;
            finalDragPosition.x = dragPosition.x + dragVelocity.x * timeToReach0Velocity + 0.5f * currentAcceleration.x * (timeToReach0Velocity * timeToReach0Velocity);
            finalDragPosition.y = dragPosition.y + dragVelocity.y * timeToReach0VelocityY + 0.5f * currentAcceleration.y * (timeToReach0VelocityY * timeToReach0VelocityY);

            finalDragPosition.x = Mathf.Round(finalDragPosition.x);
            finalDragPosition.y = Mathf.Round(finalDragPosition.y);

            var diffX = finalDragPosition.x - dragPosition.x;
            var diffY = finalDragPosition.y - dragPosition.y;

            // sqrt(2|a|d) is the speed that covers distance d before deceleration |a| brings it to
            // zero. A zero distance yields zero speed.
            dragVelocity.x = Mathf.Sqrt (Mathf.Abs (diffX * 2f * currentAcceleration.x)) * (diffX > 0 ? 1:-1);
            dragVelocity.y = Mathf.Sqrt (Mathf.Abs (diffY * 2f * currentAcceleration.y)) * (diffY > 0 ? 1:-1);

            // Re-run because rounding can reverse the direction. E.g. a 0.5 flick from 1.4 would
            // stop near 1.41, which rounds back to 1, so velocity turns negative and acceleration
            // positive.
            SetAcceleration();
        }

        /// <summary>
        /// Speed is always normalVelocity. The direction comes from automaticDirection when it is
        /// non-zero, otherwise from the previous glide, where zero counts as positive.
        /// </summary>
        public void MoveToLastDirection()
        {
            if (automaticDirection.x == 0)
            {
                prevVelocity.x = prevVelocity.x >= 0 ? normalVelocity.x : -normalVelocity.x;
            }
            else
            {
                prevVelocity.x = automaticDirection.x >= 0 ? normalVelocity.x : -normalVelocity.x;
            }

            if (automaticDirection.y == 0)
            {
                prevVelocity.y = prevVelocity.y >= 0 ? normalVelocity.y : -normalVelocity.y;
            }
            else
            {
                prevVelocity.y = automaticDirection.y >= 0 ? normalVelocity.y : -normalVelocity.y;
            }

            dragVelocity = prevVelocity;

            StartAcceleration();
        }

        public void InitDrag()
        {
            // Must be called at the start of a drag so the first Drag delta is measured from the
            // press point rather than a stale value.
            currentInputPosition = Input.mousePosition;
        }

        /// <summary>
        /// Cancels any glide. The stored velocity reflects only the latest delta, e.g. a 20-unit
        /// normalized move gives velocity 2 and moves the position by 0.2 with the default factors.
        /// </summary>
        public void Drag()
        {
            settingFinalPosition = false;

            underInertia = false;

            Vector2 previousInputPosition = currentInputPosition;
            currentInputPosition = Input.mousePosition;

            var delta = NormalizeDeltaPosition(currentInputPosition - previousInputPosition);

            SetDragVelocity(delta * velocityFactor);
            AddDragPosition(delta * dragFactor);
        }

        public void EndDrag()
        {
            StartAcceleration();
        }

        public override string ToString ()
        {
            return string.Format ("[Dragger: position={0}, velocity={1}]", Position.ToString(), Velocity.ToString());
        }
    }
}

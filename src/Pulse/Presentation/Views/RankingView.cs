/*
 * Manages a row of PointView objects used as ranking points. EnablePoints sets how many are
 * visible, growing the array with clones of the first point when more are needed, and leaves every
 * point unlit. The turn-on and turn-off methods light points by index, and the highlight methods
 * recolor a contiguous run of points while resetting the rest to normalColor. The animated
 * variants forward to PointView and return its tweener, or null for an index past the end.
 */
using UnityEngine;
using DG.Tweening;

namespace BridaFen.Pulse.Presentation.Views
{
    /// <summary>
    /// Unity component to control a list of points and set differents effects on the list
    /// </summary>
    public class RankingView : MonoBehaviour
    {
        [SerializeField]
        private PointView[] points;
        [SerializeField]
        private Color normalColor = Color.white;
        [SerializeField] 
        private Color highLightColor = Color.yellow;
        [SerializeField]
        private Color negativeColor = Color.red;
        
        /// <summary>
        /// SetParent here keeps world values and may change the local scale, so localScale is
        /// copied after reparenting.
        /// </summary>
        private PointView ClonePoint(PointView original)
        {
            var instance = Instantiate(original);
            
            instance.transform.position = original.transform.position;
            instance.transform.SetParent(original.transform.parent);
            instance.transform.localScale = original.transform.localScale;
            return instance;
        }

        /// <summary>
        /// With three points, amount 2 disables the third and keeps the array; amount 5 keeps all
        /// three enabled and appends two clones of points[0], giving five entries. Either way every
        /// point ends turned off.
        /// </summary>
        public void EnablePoints(int amount)
        {
            for (int i = 0; i < points.Length; i++)
            {
                points[i].SetEnabled(i <amount);
            }

            if (amount - points.Length > 0)
            {
                var newPointList = new PointView[amount];

                for (int i = 0; i < amount; i++)
                {
                    if (i < points.Length)
                    {
                        newPointList[i] = points[i];
                    }
                    else
                    {
                        // points[0] is enabled at this point, because amount exceeds the array
                        // length and so 0 < amount.
                        newPointList[i] = ClonePoint(points[0]);
                    }
                }

                points = newPointList;
            }

            TurnOffAll();
        }

        public void TurnOnAll()
        {
            for (int i = 0; i < points.Length; i++)
            {
                TurnOnPoint(i);
            }
        }

        public void TurnOffAll()
        {
            for (int i = 0; i < points.Length; i++)
            {
                TurnOffPoint(i);
            }
        }
        
        public void HighLightPositive(int firstIndex, int quantity)
        {
            ChangeColor(firstIndex, quantity, highLightColor);
        }
        
        public void HighLightNegative(int firstIndex, int quantity)
        {
            ChangeColor(firstIndex, quantity, negativeColor);
        }
        
        /// <summary>
        /// Points inside [firstIndex, firstIndex + quantity - 1] get newColor and all others get
        /// normalColor. firstIndex 2 with quantity 3 colors indexes 2 to 4, and quantity 0 makes
        /// the range empty, so every point returns to normalColor.
        /// </summary>
        private void ChangeColor(int firstIndex, int quantity, Color newColor)
        {
            int lastIndex = firstIndex + quantity - 1;
            
            for (int i = 0; i < points.Length; i++)
            {
                points[i].ChangeColor(i < firstIndex || i > lastIndex ? normalColor : newColor);
            }
        }

        /// <summary>
        /// Only the upper bound is checked; indexes at or past the end are ignored.
        /// </summary>
        public void TurnOnPoint(int index)
        {
            if (index < points.Length)
            {
                points[index].On();
            }
        }
        public void TurnOffPoint(int index)
        {
            if (index < points.Length)
            {
                points[index].Off();
            }
        }

        /// <summary>
        /// All points are reset first, so only the first amount points end up lit; amounts beyond
        /// the array are ignored by TurnOnPoint.
        /// </summary>
        public void TurnOnPoints(int amount)
        {
            TurnOffAll();
            for (int i = 0; i < amount; i++)
            {
                TurnOnPoint(i);
            }
        }

        /// <summary>
        /// Callers get null when index is past the end and must check for it before chaining on the
        /// tweener.
        /// </summary>
        public Tweener StartTurnOnPointAnimation(int index, float duration, Ease easeType)
        {
            if (index < points.Length)
            {
                return points[index].StartOnAnimation(duration, easeType);
            }
            return null;
        }
        
        public Tweener StartTurnOffPointAnimation(int index, float duration, Ease easeType)
        {
            if (index < points.Length)
            {
                return points[index].StartOffAnimation(duration, easeType);
            }
            return null;
        }
        
    }
}

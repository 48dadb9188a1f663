/*
 * Drives a single point made of two images: PointOn is shown or hidden to mark the point as lit,
 * while PointOff stays behind it as a backdrop. Setup is lazy and runs once, from Awake or from
 * the first SetEnabled call, whichever comes first; it caches the GameObject, its active state and
 * PointOn's starting scale. On and Off toggle PointOn instantly, and the two animation methods
 * return DOTween tweeners that grow PointOn from zero to that cached scale or shrink it away.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BridaFen.Pulse.Presentation.Views
{
    /// <summary>
    /// Unity component that can be active or not
    /// </summary>
    public class PointView : MonoBehaviour
    {
        [SerializeField]
        private Image PointOn;
        
        [SerializeField]
        private Image PointOff;


        private Vector3 normalScale;
        private GameObject _gameObject;
        private bool initilized = false;
        private bool objectEnabled = true;
        
        #region unity functions

        /// <summary>
        /// Off only deactivates PointOn and does not touch its scale, so the captured normalScale
        /// is the authored scale.
        /// </summary>
        private void Initilize()
        {
            initilized = true;
            _gameObject = gameObject;
            objectEnabled = _gameObject.activeSelf;
            Off();
            normalScale = PointOn.transform.localScale;
        }

        private void Awake()
        {
            if (!initilized)
            {
                Initilize();
            }
        }
        #endregion

        #region model listener

        /// <summary>
        /// SetEnabled can be reached before Awake, for example while the object is inactive, so it
        /// initializes on demand.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (!initilized)
            {
                Initilize();
            }
            
            // The check uses the cached state rather than activeSelf, so a call that repeats the
            // current state skips SetActive.
            if (objectEnabled == enabled)
                return;

            objectEnabled = enabled;
            
            _gameObject.SetActive(objectEnabled);
        }

        #endregion

        #region public functions
        public void On()
        {
            PointOn.gameObject.SetActive(true);
        }
        
        public void Off()
        {
            PointOn.gameObject.SetActive(false);
        }

        public void ChangeColor(Color color)
        {
            PointOn.color = color;
            PointOff.color = color;
        }
        #endregion

        #region animations through code functions
        
        /// <summary>
        /// The scale is reset to zero before tweening, so the point always grows from nothing to
        /// normalScale over duration.
        /// </summary>
        public Tweener StartOnAnimation(float duration, Ease easeType)
        {
            On();
            PointOn.transform.localScale = Vector3.zero;
            var tweener = PointOn.transform.DOScale(normalScale, duration)
                                 .SetEase(easeType);
            return tweener;
        }
        
        /// <summary>
        /// When the shrink finishes, the scale is restored and PointOn is hidden, so a later On
        /// shows it at full size.
        /// </summary>
        public Tweener StartOffAnimation(float duration, Ease easeType)
        {
            var tweener = PointOn.transform.DOScale(Vector3.zero, duration)
                                 .SetEase(easeType).OnComplete(() =>
                                 {
                                    PointOn.transform.localScale =  normalScale;
                                    Off();
                                 });
            return tweener;
        }
        
        #endregion
    }
}

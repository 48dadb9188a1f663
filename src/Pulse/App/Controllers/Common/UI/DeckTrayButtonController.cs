/*
 * Turns a tray button's image 180 degrees around z when the tray shows and back when it hides. It
 * tweens with DOTween relative to the rotation recorded in Awake.
 */
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.UI
{
    public class DeckTrayButtonController : MonoBehaviour
    {
        [SerializeField]
        private RectTransform buttonImage;

        [SerializeField]
        private float rotationDuration;
        
        private bool rotating = false;
        
        private Tweener rotationTween;
        private Vector3 rotation;

        private void Awake()
        {
            rotation = buttonImage.localRotation.eulerAngles;
        }

        public void OnShowTray()
        {
            RotateImage(Vector3.forward * 180);
        }

        public void OnHideTray()
        {
            RotateImage(Vector3.zero);
        }

        public void RotateImage(Vector3 angle)
        {
            // Completing the running tween snaps it to its end angle before the new tween starts.
            // Passing false skips its OnComplete, and rotating is set again right below.
            if (rotating && rotationTween != null)
            {
                rotationTween.Complete(false);
            }
            
            rotating = true;
            // The target is absolute, the base rotation plus the angle, so repeated OnShowTray
            // calls stay at 180 instead of adding up.
            rotationTween = buttonImage.DOLocalRotate(rotation + angle, rotationDuration).OnComplete(() =>
            {
                rotating = false;
            });
        }
    }
}

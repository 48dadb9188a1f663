/*
 * Moves a transform up so an input field stays visible above the on-screen keyboard, then moves it
 * back when editing ends. Update polls the field's focus and acts on the frame it turns from
 * unfocused to focused: it subscribes to onEndEdit and tweens transformToShift so that
 * referencePosition lines up with the centre of the screen area above an estimated keyboard. When
 * editing ends, the handler tweens the transform to originalPosition and unsubscribes, leaving
 * Update to subscribe again on the next focus. The keyboard is not measured; its height is a fixed
 * share of screen height, and the last computed screen points are cached for the scene-view
 * gizmos.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BridaFen.CameraProxy.Presentation;

namespace BridaFen.Pulse.App.Controllers.Common
{

    public class InputFieldKeyboardShift : MonoBehaviour
    {
        [SerializeField]
        InputField selectableInputField;

        [SerializeField]
        Transform referencePosition;

        public Transform transformToShift, originalPosition;

        [SerializeField]
        CamProxy referenceCamera;

        Vector3 keyboardHeightPosition;
        Vector3 centerVisualPosition;
        Vector3 referenceScreenPos;

        [SerializeField]
        float defaultKeyboardHeightPercentage = 0.5f;

        [SerializeField]
        float shiftDuration = 0.25f;

        [SerializeField]
        Ease shiftEaseType = Ease.Linear;

        public Camera Camera
        {
            get
            {
                return referenceCamera.Camera;
            }
        }

        /// <summary>
        /// Read by OnDrawGizmos to decide whether to draw the cached shift points.
        /// </summary>
        bool shifted;
        /// <summary>
        /// Focus state from the previous read of KeyboardActiveState, used by Update to detect the
        /// moment focus begins.
        /// </summary>
        bool keyboardActive;

        bool KeyboardActiveState
        {
            get
            {
                // Reading this getter overwrites keyboardActive, so the previous value must be
                // taken before it is read.
                keyboardActive = selectableInputField.isFocused;
                return keyboardActive;
            }
        }

        bool InputFieldSelected
        {
            get
            {
                if(selectableInputField == null)
                {
                    return false;
                }
                return selectableInputField.isFocused;
            }
        }

        float KeyboardHeight
        {
            get
            {
                // Screen y starts at the bottom, so the keyboard is taken to cover the lowest
                // part: 0.5 of a 1920 px screen covers 0 to 960.
                float keyboardHeight = defaultKeyboardHeightPercentage * Screen.height;
                keyboardHeightPosition = new Vector3(Screen.width * 0.5f, keyboardHeight);
                return keyboardHeight;
            }
        }

        Vector3 CenterVisualPosition
        {
            get
            {
                float visualHeight = Screen.height - KeyboardHeight;
                // Centre of the area left above the keyboard, e.g. 1920 px screen with a 960 px
                // keyboard gives 960 + 480 = 1440.
                float visualCenter = KeyboardHeight + visualHeight * 0.5f;
                centerVisualPosition = new Vector3(Screen.width * 0.5f, visualCenter);

                return centerVisualPosition;
            }
        }

        float CenterReferenceDifference
        {
            get
            {
                // Screen-space reference is kept so the gizmo can draw from it.
                referenceScreenPos = Camera.WorldToScreenPoint(referencePosition.position);
                Vector3 centerScreenPoint = CenterVisualPosition;
                centerScreenPoint.z = referenceScreenPos.z;
                // The visible centre is converted to world space at the reference depth, and only
                // the y of the world offset is used.
                return referencePosition.position.y - Camera.ScreenToWorldPoint(centerScreenPoint).y;
            }
        }

        Vector3 WorldSpaceReferenceDifference
        {
            get
            {
                // Only a vertical offset is applied; x and z stay put.
                return new Vector3(0, CenterReferenceDifference, 0);
            }
        }

        void RegisterForEndEdit()
        {
            if(selectableInputField == null)
            {
                return;
            }
            selectableInputField.onEndEdit.AddListener(HandleInputEnd);
        }

        void UnregisterForEndEdit()
        {
            if (selectableInputField == null)
            {
                return;
            }
            selectableInputField.onEndEdit.RemoveListener(HandleInputEnd);
        }

        void HandleInputEnd(string inputTextValue)
        {
            ShiftDownwards();
            // Removed after each edit so the next focus, which subscribes again in Update, does
            // not stack handlers.
            UnregisterForEndEdit();
        }

        void Update()
        {   
            // Must be read before KeyboardActiveState, whose getter replaces keyboardActive.
            bool previousKeyboardActiveValue = keyboardActive;
            bool newKeyboardActiveValue = KeyboardActiveState;

            bool newInputState = InputFieldSelected;

            // Acts only on the frame focus changes from false to true.
            if (newInputState && !previousKeyboardActiveValue)
            {
                if (newKeyboardActiveValue)
                {
                    RegisterForEndEdit();
                    ShiftUpwards();
                }
            }
        }

        void OnDrawGizmos()
        {
            if(Camera == null)
            {
                referenceCamera.RefreshCamera();
            }
            // Drawn only while shifted, using the points cached by the last upward shift.
            if(shifted)
            {
                Gizmos.color = Color.magenta;
                Gizmos.DrawSphere(Camera.ScreenToWorldPoint(keyboardHeightPosition), 0.2f);
                Gizmos.color = Color.cyan;
                Vector3 centerVisualWorldPosition = Camera.ScreenToWorldPoint(centerVisualPosition);
                Gizmos.DrawSphere(centerVisualWorldPosition, 0.2f);
                Gizmos.color = Color.green;
                Gizmos.DrawLine(Camera.ScreenToWorldPoint(referenceScreenPos), centerVisualWorldPosition);
            }
        }

        void ShiftUpwards()
        {
            if(transformToShift == null)
            {
                return;
            }

            shifted = true;

            // The camera proxy is refreshed before the screen-to-world conversions below.
            referenceCamera.RefreshCamera();
            // Moves by the y gap between the reference and the visible centre: reference at world
            // y 0 and visible centre at y 2 give a gap of -2, so the transform moves up 2 units.
            Shift(transformToShift.position - WorldSpaceReferenceDifference);
        }

        void ShiftDownwards()
        {
            if(transformToShift == null || originalPosition == null)
            {
                return;
            }

            shifted = false;

            // Returns to originalPosition's current world position, not to where the transform was
            // before shifting.
            Shift(originalPosition.position);
        }

        void Shift(Vector3 newPos)
        {
            // A one-tween sequence using the configured duration and ease.
            Sequence shiftSequence = DOTween.Sequence();
            shiftSequence.Append(transformToShift.DOMove(newPos, shiftDuration).SetEase(shiftEaseType));
            shiftSequence.Play();
        }
    }
}

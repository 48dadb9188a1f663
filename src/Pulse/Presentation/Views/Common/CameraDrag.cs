/*
 * Moves a camera along its z axis as a Dragger is dragged, mapping the dragger's y position onto
 * the camera's z. Start limits the drag to between endPosition's z as the minimum and
 * startPosition's z as the maximum, then syncs the dragger to the camera's current z.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
	public class CameraDrag : MonoBehaviour
	{
		[SerializeField]
		private Dragger dragger;
		[SerializeField]
		private Camera dragCamera;
		[SerializeField]
		private Transform startPosition;
		[SerializeField]
		private Transform endPosition;

		private Transform cameraTransform;

		public Transform StartPosition
		{
			get
			{
				return startPosition;
			}
		}

		public Transform EndPosition
		{
			get
			{
				return endPosition;
			}
		}

		public void ResetPosition()
		{
			dragger.SetPosition(new Vector2(0, cameraTransform.position.z));
		}

		public void Stop()
		{
			dragger.Stop();
		}

		void Start()
		{
			// cameraTransform must be set before ResetPosition, which reads it.
			cameraTransform = dragCamera.transform;

			dragger.OnMove += OnDraggerMove;

			dragger.MaxPosition = new Vector2(0, startPosition.position.z);
			dragger.MinPosition = new Vector2(0, endPosition.position.z);

			ResetPosition();
		}

		void OnDestroy()
		{
			dragger.OnMove -= OnDraggerMove;
		}

		private void OnDraggerMove()
		{
			float newCameraPosition = dragger.Position.y;
			Vector3 newCameraTransform = cameraTransform.position;
			newCameraTransform.z = newCameraPosition;
			cameraTransform.position = newCameraTransform;
		}
	}
}

/*
 * Keeps this object turned toward the main camera, re-aiming it only when the camera's position,
 * this object's position or its Euler rotation has changed since the last aim. Until Camera.main
 * is found, Update calls Setup every frame and does nothing else.
 */
using UnityEngine;

public class BillboardController : MonoBehaviour
{
	[SerializeField]
	private Camera _camera;

	[SerializeField]
	private bool _usePerspective;

	private Transform _cameraTransform;
	private Transform _transform;
	private Vector3 _lastCameraPosition;
	private Vector3 _lastPosition;
	private Vector3 _lastRotation;

	void Setup()
	{
		_camera = Camera.main;
		if(_camera != null)
		{
			_cameraTransform = _camera.transform;
			_transform = transform;
			_lastCameraPosition = _cameraTransform.position;
			_lastPosition = _transform.position;
			_lastRotation = _transform.eulerAngles;
			LookCamera();
		}
	}

	void Update()
	{
		if(_cameraTransform == null || _transform == null)
		{
			Setup();
			return;
		}

		if(_lastCameraPosition != _cameraTransform.position
			|| _lastPosition != _transform.position
			|| _lastRotation != _transform.eulerAngles)
		{
			LookCamera();
		}
	}

	void LookCamera()
	{
		// With perspective on, forward points from the camera to this object, so each billboard
		// angles toward the camera. Otherwise it copies the camera's own forward, so all
		// billboards stay parallel.
		Vector3 forward = _usePerspective ? (transform.position - _cameraTransform.position).normalized : _cameraTransform.forward;
		Vector3 up = _cameraTransform.up;
		transform.rotation = Quaternion.LookRotation(forward, up);
		_lastCameraPosition = _cameraTransform.position;
		_lastPosition = _transform.position;
		_lastRotation = _transform.eulerAngles;
	}
}

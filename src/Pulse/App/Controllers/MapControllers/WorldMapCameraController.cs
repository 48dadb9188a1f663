/*
 * Moves the world-map camera between a base view, a world view centred on a region, a region's
 * stage map and a closer stage-details view. Each move is either animated with DOTween sequences
 * run in coroutines or snapped at once. Before leaving a view, the Save methods write the camera's
 * rotation, position and field of view into the injected world map service, and the matching
 * zoom-out or snap reads them back, so each zoom-in has to run before its zoom-out. Screen-space
 * aim points are worked out in Awake and turned into world points by raycasting through the
 * camera. The hit positions are also kept for editor gizmos.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Services;
using System;
using BridaFen.Pulse.Presentation.Views.Maps;
using BridaFen.Pulse.Presentation.Views.Common;
using System.Collections;
using DG.Tweening;
using BridaFen.Pulse.App.Controllers.Common.ShaderEffects;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    /// <summary>
    /// The Camera on the same object is required because Awake fetches it with GetComponent and the
    /// zooms and snaps set its field of view.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class WorldMapCameraController : MonoBehaviour
    {
        /// <summary>
        /// Stage-details zooms use this fixed 0.25 second linear tween, while stage-map zooms take
        /// their duration and easing from the WorldView passed in.
        /// </summary>
        const float kStageZoomDuration = 0.25f;
        const Ease kStageZoomEaseType = Ease.Linear;

        /// <summary>
        /// SaveWorldState takes this fraction off the world field of view to get stageFov, so 60
        /// becomes 60 - 12 = 48; OnDrawGizmos also uses it as a sphere radius.
        /// </summary>
        const float kStageFovFactor = 0.2f;
        /// <summary>
        /// In orthographic mode this fraction of the full view height (orthographicSize * 2) is the
        /// z gap left between camera and stage node; with size 5 the gap is 0.18 * 10 = 1.8 units.
        /// </summary>
        const float kStageDetailsHeightOffset = 0.18f;

        private Camera worldMapCamera;
        /// <summary>
        /// Set by ZoomToStageMap and SnapToStageMap so ZoomOutFromStageMap can fade the highlight
        /// of the same region; it stays null until one of them runs.
        /// </summary>
        private RegionMap3dNodeController currentRegionNode;

        /// <summary>
        /// Screen values are computed once in Awake from the screen size at that moment.
        /// </summary>
        private Vector2 screenSize;
        private Vector2 screenCenter;
        private Vector3 cameraCenterPos;

        private Vector3 stageCameraCenterPos;
        private float stageHeightOffset;

        /// <summary>
        /// These hit points are written during snaps and zooms and are read only by OnDrawGizmos.
        /// </summary>
        private Vector3 camRegionHitPos;
        private Vector3 regionNodeHitPos;
        private Vector3 camStageHitPos;
        private Vector3 stageNodeHitPos;

        [Inject]
        private IWorldMapService _worldMapService;

        /// <summary>
        /// Static, so it is shared by every instance; once SaveStageMapState sets it,
        /// SnapToStageMap stops overwriting the stored stage-map pose.
        /// </summary>
        private static bool savedMapState;

        private Vector3 startPos;
        private Vector3 endPos;
        private Vector3 newStageSnapPos;

        /// <summary>
        /// Keeps the base pose from being saved again if injection runs more than once.
        /// </summary>
        private bool firstInject = true;

        /// <summary>
        /// SaveBaseState writes into the injected service, so the base pose is captured here rather
        /// than in Awake.
        /// </summary>
        [PostInject]
        void OnPostInject()
        {
            if (firstInject)
            {

                SaveBaseState();
                firstInject = false;
            }
        }

        /// <summary>
        /// On a 1920x1080 screen the centre is (960, 540) and the stage aim point is (960, 540 +
        /// 1080 * 0.14400001), about (960, 695.5).
        /// </summary>
        void Awake()
        {

            worldMapCamera = GetComponent<Camera>();
            screenSize = new Vector2(Screen.width, Screen.height);
            screenCenter = new Vector2(screenSize.x * 0.5f, screenSize.y * 0.5f);
            cameraCenterPos = new Vector3(screenCenter.x, screenCenter.y, 0f);

            stageHeightOffset = 0.14400001f;
            stageCameraCenterPos = new Vector3(screenCenter.x, screenCenter.y + (screenSize.y * stageHeightOffset), 0f);
        }

        /// <summary>
        /// Draws the last recorded hit and snap positions; any that were never set are drawn at the
        /// world origin.
        /// </summary>
        void OnDrawGizmos()
        {

            Gizmos.color = Color.green;
            Gizmos.DrawSphere(camRegionHitPos, kStageFovFactor);

            Gizmos.color = Color.red;
            Gizmos.DrawSphere(regionNodeHitPos, 0.5f);

            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(camStageHitPos, kStageFovFactor);

            Gizmos.color = Color.magenta;
            Gizmos.DrawSphere(stageNodeHitPos, kStageFovFactor);

            Gizmos.color = Color.green;
            Gizmos.DrawSphere(startPos, kStageFovFactor);

            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(endPos, kStageFovFactor);

            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(startPos, endPos);

            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(newStageSnapPos, kStageFovFactor);
        }

        /// <summary>
        /// Saves the current pose as the world state first, so ZoomOutFromStageMap has a pose to
        /// return to. It then tweens to the region's CameraZoomPos and fades the highlight to 0.
        /// </summary>
        public void ZoomToStageMap(WorldView worldView, RegionMap3dNodeController regionNodeController, Action onFinished)
        {

            SaveWorldState();

            currentRegionNode = regionNodeController;
            StartCoroutine(
                StageMapZoom(
                    worldView,
                    regionNodeController,
                    regionNodeController.CameraZoomPos.rotation,
                    regionNodeController.CameraZoomPos.position,
                    0f,
                    onFinished
                )
            );
        }

        /// <summary>
        /// Tweens back to the saved world pose and fades the current region's highlight to 1, so a
        /// region must first have been set by ZoomToStageMap or SnapToStageMap.
        /// </summary>
        public void ZoomOutFromStageMap(WorldView worldView, Action onFinished)
        {

            StartCoroutine(
                StageMapZoom(
                    worldView,
                    currentRegionNode,
                    _worldMapService.originalWorldCamRot,
                    _worldMapService.originalWorldCamPos,
                    1f,
                    onFinished
                )
            );
        }

        /// <summary>
        /// Append followed by Join runs rotation, movement and the optional fade at the same time.
        /// fadeDirection is the target FadeIntensity (0 on the way in, 1 on the way out), not a
        /// sign.
        /// </summary>
        private IEnumerator StageMapZoom(WorldView worldView, RegionMap3dNodeController regionNodeController, Quaternion toRot, Vector3 toPos, float fadeDirection, Action onFinished)
        {
            float duration          = worldView.zoomDuration;
            Ease easeType           = worldView.zoomEaseType;
            
            FadeShaderEffect highlightEffect = regionNodeController.HighlightEffect;

            Sequence sequence = DOTween.Sequence();
            sequence.Append(
                transform.DORotate(toRot.eulerAngles, duration).SetEase(easeType)
            );
            sequence.Join(
                transform.DOMove(toPos, duration).SetEase(easeType)
            );

            // The fade is added only when the highlight component is active and enabled; otherwise
            // its intensity is left as it is.
            if (highlightEffect.isActiveAndEnabled)
            {

                // The getter and setter lambdas let DOTween tween a plain property that is not a
                // built-in tween target.
                sequence.Join(
                    DOTween.To(
                        () => { return highlightEffect.FadeIntensity; },
                        (x) => { highlightEffect.FadeIntensity = x; },
                        fadeDirection,
                        duration
                    )
                );
            }

            sequence.Play();
            // The coroutine resumes once the whole sequence has completed, so onFinished sees the
            // final pose.
            yield return sequence.WaitForCompletion();

            if (onFinished != null)
                onFinished();
        }

        /// <summary>
        /// Saves the stage-map pose, works out a target position that brings the stage node under
        /// the aim point, then tweens there while narrowing the field of view to stageFov.
        /// </summary>
        public void ZoomToStageDetails(Canvas stageCanvas, StageMapNodeController stageNodeController, Action onFinished)
        {

            SaveStageMapState();

            Vector3 newPos = transform.position;
            // In perspective mode, both the aim point and the node's screen point are raycast onto
            // the scene's colliders. The camera then moves by their world difference in x and z
            // only, so its height is kept.
            if (!worldMapCamera.orthographic)
            {

                Vector3 camPos = stageCameraCenterPos;
                Ray ray = worldMapCamera.ScreenPointToRay(camPos);
                RaycastHit hit;
                // If the ray hits nothing, camPos keeps its screen-space value.
                if (Physics.Raycast(ray, out hit))
                {

                    camPos = hit.point;
                    camStageHitPos = camPos;
                }

                // The node's screen point is the parent's canvas-local position times the canvas
                // scale, offset from the screen centre; local (100, -50) at scale 2 on 1920x1080
                // gives (1160, 440).
                Vector3 nodePos = stageNodeController.transform.parent.localPosition * stageCanvas.scaleFactor;
                nodePos.x = screenCenter.x + nodePos.x;
                nodePos.y = screenCenter.y + nodePos.y;

                ray = worldMapCamera.ScreenPointToRay(nodePos);
                RaycastHit hit2;
                if (Physics.Raycast(ray, out hit2))
                {

                    nodePos = hit2.point;
                    stageNodeHitPos = nodePos;
                }

                // With camPos (0, 0, 10) and nodePos (3, 0, 4), diff is (-3, 0, 6), so the camera
                // moves +3 in x and -6 in z.
                Vector3 diff = camPos - nodePos;

                newPos = transform.position;
                newPos.x += -diff.x;
                newPos.z += -diff.z;
            }
            else
            {

                // Camera at z 0, node at z 5 and size 5 give diff.z = -5 - 1.8 = -6.8, so the
                // camera ends at z 6.8, 1.8 units past the node, with x aligned to the node.
                Vector3 diff = transform.position - stageNodeController.transform.position;
                diff.z -= kStageDetailsHeightOffset * worldMapCamera.orthographicSize * 2f;

                newPos = transform.position;
                newPos.x += -diff.x;
                newPos.z += -diff.z;
            }

            // stageFov comes from the last SaveWorldState.
            StartCoroutine(
                StageDetailsZoom(
                    newPos,
                    _worldMapService.stageFov,
                    onFinished
                )
            );
        }

        /// <summary>
        /// Returns to the stored stage-map position and the world field of view; rotation is
        /// untouched because StageDetailsZoom never rotates.
        /// </summary>
        public void ZoomOutFromStageDetails(Action onFinished)
        {

            StartCoroutine(
                StageDetailsZoom(
                    _worldMapService.originalStageMapCamPos,
                    _worldMapService.originalWorldFov,
                    onFinished
                )
            );
        }

        /// <summary>
        /// Moves and changes the field of view together over the fixed stage duration, then calls
        /// onFinished.
        /// </summary>
        private IEnumerator StageDetailsZoom(Vector3 newPos, float newFov, Action onFinished)
        {

            Sequence sequence = DOTween.Sequence();
            sequence.Append(
                transform.DOMove(newPos, kStageZoomDuration).SetEase(kStageZoomEaseType)
            );
            sequence.Join(
                worldMapCamera.DOFieldOfView(newFov, kStageZoomDuration).SetEase(kStageZoomEaseType)
            );

            sequence.Play();
            yield return sequence.WaitForCompletion();

            if (onFinished != null)
                onFinished();
        }

        /// <summary>
        /// Restores the pose captured on first injection, with no tween.
        /// </summary>
        public void SnapToBaseState()
        {

            transform.rotation = _worldMapService.originalBaseCamRot;
            transform.position = _worldMapService.originalBaseCamPos;
            worldMapCamera.fieldOfView = _worldMapService.originalBaseFov;
        }

        /// <summary>
        /// Resets to the base pose and records the region as current. It then shifts the camera
        /// along z only so the region node lines up with the screen-centre hit, clamps the shift to
        /// the drag range and saves the result as the world state.
        /// </summary>
        public void SnapToRegion(CameraDrag cameraDrag, RegionMap3dNodeController regionNodeController)
        {

            SnapToBaseState();

            _worldMapService.CurrentRegion = regionNodeController.World;

            Ray ray = worldMapCamera.ScreenPointToRay(cameraCenterPos);
            RaycastHit hit;
            Vector3 camPos = cameraCenterPos;
            // The raycast comes after SnapToBaseState, so it is taken from the base pose.
            if (Physics.Raycast(ray, out hit))
            {

                camPos = hit.point;
                camRegionHitPos = camPos;
            }

            Vector3 nodePos = regionNodeController.transform.position;
            regionNodeHitPos = nodePos;

            Vector3 diff = camPos - nodePos;

            Vector3 newPos = _worldMapService.originalBaseCamPos;
            // Only z changes; x and height stay as in the base pose.
            newPos.z += -diff.z;

            if (cameraDrag != null)
            {

                newPos.z = Mathf.Min(newPos.z, cameraDrag.StartPosition.position.z);
                newPos.z = Mathf.Max(newPos.z, cameraDrag.EndPosition.position.z);
            }

            SetCurrentState(_worldMapService.originalBaseCamRot, newPos, _worldMapService.originalBaseFov);
            if (cameraDrag != null)
                cameraDrag.ResetPosition();

            // The snapped pose becomes the world state, and stageFov is recomputed from its field
            // of view.
            SaveWorldState();
        }

        /// <summary>
        /// Shifts the camera along z only, keeping rotation and field of view. Since the new z is
        /// camera z minus (camera z - node z), it equals the node's z before clamping.
        /// </summary>
        public void SnapToStageInStageMap(Canvas stageCanvas, CameraDrag cameraDrag, StageMapNodeController stageNodeController)
        {
            startPos = transform.position;
            endPos = stageNodeController.transform.position;

            Vector3 diffPos = startPos - endPos;
            newStageSnapPos = transform.position;
            newStageSnapPos.z += -diffPos.z;

            Vector3 newPos = newStageSnapPos;
            if (cameraDrag != null)
            {

                newPos.z = Mathf.Min(newPos.z, cameraDrag.StartPosition.position.z);
                newPos.z = Mathf.Max(newPos.z, cameraDrag.EndPosition.position.z);
            }

            SetCurrentState(transform.rotation, newPos, worldMapCamera.fieldOfView);
            if (cameraDrag != null)
                cameraDrag.ResetPosition();
        }

        /// <summary>
        /// Places the camera at the region's CameraZoomPos with the world field of view and clears
        /// the highlight, matching the end state of ZoomToStageMap. The stage-map pose is saved
        /// only while the static flag is still false.
        /// </summary>
        public void SnapToStageMap(RegionMap3dNodeController regionNodeController)
        {

            SetCurrentState(regionNodeController.CameraZoomPos.rotation, regionNodeController.CameraZoomPos.position, _worldMapService.originalWorldFov);
            if (!savedMapState)
                SaveStageMapState();

            currentRegionNode = regionNodeController;

            FadeShaderEffect highlight = regionNodeController.HighlightEffect;
            if (highlight.isActiveAndEnabled)
                highlight.FadeIntensity = 0;
        }

        /// <summary>
        /// Aims like ZoomToStageDetails, but applies the result at once together with the stored
        /// stage-map rotation and stageFov. In perspective mode the offset is added to the stored
        /// stage-map position, while orthographic mode uses the current position.
        /// </summary>
        public void SnapToStageDetails(Canvas stageCanvas, StageMapNodeController stageNodeController)
        {

            Vector3 newPos = transform.position;
            if (!worldMapCamera.orthographic)
            {

                Vector3 camPos = stageCameraCenterPos;
                Ray ray = worldMapCamera.ScreenPointToRay(camPos);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {

                    camPos = hit.point;
                    camStageHitPos = camPos;
                }

                Vector3 nodePos = stageNodeController.transform.parent.localPosition * stageCanvas.scaleFactor;
                nodePos.x = screenCenter.x + nodePos.x;
                nodePos.y = screenCenter.y + nodePos.y;

                ray = worldMapCamera.ScreenPointToRay(nodePos);
                RaycastHit hit2;
                if (Physics.Raycast(ray, out hit2))
                {

                    nodePos = hit2.point;
                    stageNodeHitPos = nodePos;
                }

                Vector3 diff = camPos - nodePos;

                newPos = _worldMapService.originalStageMapCamPos;
                newPos.x += -diff.x;
                newPos.z += -diff.z;
            }
            else
            {

                Vector3 diff = transform.position - stageNodeController.transform.position;
                diff.z -= kStageDetailsHeightOffset * worldMapCamera.orthographicSize * 2f;

                newPos = transform.position;
                newPos.x += -diff.x;
                newPos.z += -diff.z;
            }

            SetCurrentState(_worldMapService.originalStageMapCamRot, newPos, _worldMapService.stageFov);
        }

        private void SaveBaseState()
        {
            _worldMapService.originalBaseCamRot = transform.rotation;
            _worldMapService.originalBaseCamPos = transform.position;
            _worldMapService.originalBaseFov    = worldMapCamera.fieldOfView;
        }

        /// <summary>
        /// stageFov is derived here, so every world-state save also changes the stage-details field
        /// of view.
        /// </summary>
        private void SaveWorldState()
        {
            _worldMapService.originalWorldCamRot = transform.rotation;
            _worldMapService.originalWorldCamPos = transform.position;
            _worldMapService.originalWorldFov    = worldMapCamera.fieldOfView;
            _worldMapService.stageFov = _worldMapService.originalWorldFov - (_worldMapService.originalWorldFov * kStageFovFactor);
        }

        /// <summary>
        /// Setting the static flag stops SnapToStageMap from saving this pose again.
        /// </summary>
        private void SaveStageMapState()
        {
            _worldMapService.originalStageMapCamRot = transform.rotation;
            _worldMapService.originalStageMapCamPos = transform.position;
            savedMapState = true;
        }

        /// <summary>
        /// Applies rotation, position and field of view together with no tween.
        /// </summary>
        private void SetCurrentState(Quaternion rot, Vector3 pos, float fov)
        {
            transform.rotation              = rot;
            transform.position              = pos;
            worldMapCamera.fieldOfView      = fov;
        }
    }
}

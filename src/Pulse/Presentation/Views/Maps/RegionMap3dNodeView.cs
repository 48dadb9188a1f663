/*
 * Holds scene references for one region's 3D map node on top of GameObjectView: its UI anchor, dim
 * effect, camera zoom position and highlight overlay.
 */
using BridaFen.Pulse.App.Controllers.Common.ShaderEffects;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Maps
{
	public class RegionMap3dNodeView : GameObjectView
	{
		public Transform uiNode;
		public DimColorEffect dimEffect;
		public Transform cameraZoomPos;
		
		public GameObject highlightOverlay;
	}
}

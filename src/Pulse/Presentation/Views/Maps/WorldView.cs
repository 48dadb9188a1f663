/*
 * A canvas view for one world map that holds its region camera, UI node root, zoom tween settings
 * and an optional stage map view, and derives its numeric id from the GameObject name.
 */
using System;
using UnityEngine;
using DG.Tweening;
using BridaFen.Pulse.Presentation.Views.Common;
using Camera = UnityEngine.Camera;
using BridaFen.Pulse.Presentation.Views.WorldMap;

namespace BridaFen.Pulse.Presentation.Views.Maps
{
    public class WorldView : CanvasView
    {
        public Camera regionCamera;
        public GameObject regionUiNodeRoot;
        public bool noRegionMap;
        public StageMapView customStagMapView;

        public float zoomDuration = 0.25f;
        public Ease zoomEaseType = Ease.Linear;

        public int WorldId
        {
            get
            {
                // Strips the three markers and parses what is left: a name of World3_ab(Clone)
                // yields 3, while any other leftover text makes int.Parse throw.
                return int.Parse(name.Replace("World", string.Empty)
                                    .Replace("_ab", string.Empty)
                                    .Replace("(Clone)", string.Empty));
            }
        }
    }
}

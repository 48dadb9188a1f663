/*
 * Builds a RegionMap3dNodeController on each node for an IGamerRegion and routes node clicks by
 * the region's lock status. InitRefs must supply the WorldView before Init runs, since each node
 * receives it.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Presentation.Views.Maps;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    public class RegionMap3dController : MapController<IGamerRegion, RegionMap3dNodeController>
    {
        private WorldView worldView;

        public void InitRefs(WorldView worldView)
        {
            this.worldView = worldView;
        }

        protected override void InitializeNode(Transform node, IGamerRegion item, int idx, Action<RegionMap3dNodeController> finishedInit)
        {
            // A null item casts to null and still calls finishedInit(null), so
            // MapController.Init's finished count keeps advancing.
            var region = (GamerRegion)item;
            if (region != null)
            {
                var controller = node.gameObject.GetOrAddComponentWithZenject<RegionMap3dNodeController>();
                // finishedInit is handed on, so this node's completion depends on the node
                // controller calling it back.
                controller.Init(worldView, idx, region, OnNodeClicked,finishedInit);
                return;
            }

            if (finishedInit != null)
            {
                finishedInit(null);
            }
        }

        protected override void ProcessClick(RegionMap3dNodeController itemSelected)
        {
            // Locked regions go to the locked callback and every other status to the success
            // callback; either may be null.
            if (itemSelected.World.Status == StageConstants.ProgressStatusType.LOCKED)
            {
                if (_lockedCallback != null)
                {
                    _lockedCallback(itemSelected);
                }
            }
            else
            {
                if (_successCallback != null)
                {
                    _successCallback(itemSelected);
                }
            }
        }
    }
}

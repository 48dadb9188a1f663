/*
 * Builds stage node controllers for a stage map and sends each click to the locked or the success
 * callback, depending on the stage's status.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.Maps;
using System;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
    public class StageMapController : MapController<IGamerStage,StageMapNodeController>
    {
        public StageMapController() {}


        /// <summary>
        /// Items that are not GamerStage get no controller, and finishedInit then receives null.
        /// For a GamerStage, the view is found among the node's children and a controller is got or
        /// added on it. Both are then initialised, with clicks routed to OnNodeClicked.
        /// </summary>
        protected override void InitializeNode( Transform node, IGamerStage item, int idx, Action<StageMapNodeController> finishedInit )
        {
            GamerStage stage	                = item as GamerStage;
            StageMapNodeController nodeController	= null;

            if ( stage != null )
            {
                StageMapNodeView nodeView	    = node.gameObject.SafeGetComponentInChildren<StageMapNodeView>();
                nodeController				    = nodeView.gameObject.GetOrAddComponentWithZenject<StageMapNodeController>();
                nodeView.Init( stage );
                nodeController.Init( stage, OnNodeClicked );
            }

            if ( finishedInit != null ) finishedInit( nodeController );
        }


        protected override void ProcessClick( StageMapNodeController itemSelected )
        {
            // Null selections are ignored. LOCKED stages go to the locked callback and every other
            // status goes to the success callback.
            if ( itemSelected == null ) return;

            if ( itemSelected.World.Status == Domain.StageModule.Constants.StageConstants.ProgressStatusType.LOCKED )
            {
                if ( _lockedCallback != null ) _lockedCallback( itemSelected );
            }
            else
            {
                if ( _successCallback != null ) _successCallback( itemSelected );
            }
        }
    }
}

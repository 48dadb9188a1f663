/*
 * A Zenject game-object factory for VesselStatsIncreaseView; Create only calls the base
 * implementation.
 */
using BridaFen.Pulse.Presentation.Views.CardDetails;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
    public class VesselStatsIncreaseViewFactory : GameObjectFactory<VesselStatsIncreaseView>
    {
        public override VesselStatsIncreaseView Create()
        {
            return base.Create();
        }
    }
}

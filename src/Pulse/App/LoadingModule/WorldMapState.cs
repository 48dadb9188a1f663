/*
 * World map views from region map to stage map to stage details, with None first.
 */
namespace BridaFen.Pulse.App.LoadingModule
{


    public enum WorldMapState
    {
        None,
        RegionMap,
        StageMap,
        StageDetails
    }



}

/*
 * Holds the world id that RegionRepository uses when a region is selected by id alone.
 */
namespace BridaFen.Pulse.Domain.RegionModule.Constants
{
	public class RegionConstants
	{
		public const long PVE_WORLD_ID = 1;
	}
}

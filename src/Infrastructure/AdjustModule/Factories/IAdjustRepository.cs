/*
 * Supplies the Adjust token together with a flag for production builds.
 */
namespace BridaFen.Infrastructure.AdjustModule.Factories {
	public interface IAdjustRepository {
		bool GetIsProductionBuild();
		string GetAdjustToken();
	}
}

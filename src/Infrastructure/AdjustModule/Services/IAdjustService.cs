/*
 * A single call that starts the Adjust integration for the app.
 */
namespace BridaFen.Infrastructure.AdjustModule.Services {
	public interface IAdjustService {
		void StartAdjust();
	}
}

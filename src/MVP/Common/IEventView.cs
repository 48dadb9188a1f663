/*
 * View that has a single method for refreshing what it shows.
 */
namespace BridaFen.MVP.Common {
    public interface IEventView {
        void UpdateView();
    }
}

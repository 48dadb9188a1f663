/*
 * Declares a parameterless delegate with no return value, named for the rate-game popup being
 * disabled.
 */
namespace BridaFen.Pulse.App.Repositories
{
    public delegate void RateGamePopupDisabledHandler();
}

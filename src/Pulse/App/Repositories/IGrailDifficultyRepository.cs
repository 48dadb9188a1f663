/*
 * Declares a callback type that receives a difficulty as a long.
 */
namespace BridaFen.Pulse.App.Repositories
{
    public delegate void HandleDifficultyChangedDelegate(long difficulty);
}

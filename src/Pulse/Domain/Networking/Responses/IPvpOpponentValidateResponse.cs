/*
 * Tells whether a looked-up PvP opponent was found, and its gamer tag.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IPvpOpponentValidateResponse
    {
        bool Found { get; set; }
        string GamerTag { get; set; }
    }
}

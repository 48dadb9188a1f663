/*
 * Minimal stage reference on the gamer: a stage id and a deck id.
 */
namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerSimpleStage
    {
        long StageId { get; set; }
        int DeckId { get; set; }
    }
}

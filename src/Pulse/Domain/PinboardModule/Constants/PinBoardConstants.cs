/*
 * Uses -1 for an invalid pin board id or index; nine slots at most.
 */
namespace BridaFen.Pulse.Domain.PinboardModule.Constants
{
    public static class PinBoardConstants
    {
        public const long INVALID_PIN_BOARD_ID = -1L;
        public const int INVALID_PIN_BOARD_INDEX = -1;
        public const int MAX_PIN_BOARD_SLOTS = 9;
    }
}

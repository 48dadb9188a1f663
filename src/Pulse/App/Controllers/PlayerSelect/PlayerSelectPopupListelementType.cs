/*
 * Kinds of rows in the player select list, with explicit values 0 to 2.
 */
namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public enum PlayerSelectPopupListelementType
    {
        Divider = 0,
        Player = 1,
        Message = 2,
    }
}

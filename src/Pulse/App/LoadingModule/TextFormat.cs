/*
 * Text casing choices: keep as is, upper case or lower case.
 */
namespace BridaFen.Pulse.App.LoadingModule
{
    public enum TextFormat
    {
        AsIs,
        ToUpper,
        ToLower
    }
}

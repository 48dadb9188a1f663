/*
 * Four search scopes; Bottom is declared first and is therefore the default value.
 */
namespace BridaFen.MVP.Common
{
    public enum AutoSearchType {
        Bottom,
        Up,
        BottomUp,
        All
    }
}

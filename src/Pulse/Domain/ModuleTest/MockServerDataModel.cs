using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// A ServerDataModel to Test.
    /// </summary>
    public class MockServerDataModel : ServerDataModel
    {
    }
}

/*
 * Read-only contract for help item records: ids, header and body text keys, an image, an
 * orientation and a long maximum image width.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IHelpItems : IDataModel, IMasterDataModel
    {
        long Id { get; }
        long HelpId { get; }
        string HeaderLK { get; }
        string BodyLK { get; }
        string ImageAB { get; }
        string Orientation { get; }
        long MaxImageWidth { get; }
    }
}

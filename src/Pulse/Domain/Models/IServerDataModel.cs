/*
 * Data model that can propagate its dependencies or clone them from another IDataModel.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IServerDataModel : IDataModel
    {
        void PropagateDependencies();
        void CloneDependencies(IDataModel serverDataModel);
    }
}

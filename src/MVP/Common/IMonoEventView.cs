/*
 * View bound to a model whose type T must itself implement IEventModel<T>.
 */
namespace BridaFen.MVP.Common {
    public interface IMonoEventView<T> where T : IEventModel<T> {
        void SetModel(T model);
        T Model { get; set; }
    }
}

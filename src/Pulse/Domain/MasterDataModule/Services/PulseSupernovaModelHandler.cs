/*
 * Adapts ISupernovaModelHandler calls onto IDataModelService's server-model methods, holding only
 * the service passed to the constructor and forwarding each Set or Get to it.
 */
using System;
using System.Collections;
using BridaFen.Common;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.MasterDataModule.Services
{
    public class PulseSupernovaModelHandler : ISupernovaModelHandler
    {
        private IDataModelService modelService;

        public PulseSupernovaModelHandler(IDataModelService modelService)
        {
            this.modelService = modelService;
        }

        public void Set<T>(T model) where T: class
        {
            // The cast makes the generic call run with IServerDataModel as its type argument; a
            // model that does not implement that interface throws InvalidCastException.
            modelService.SetServerDataModel((IServerDataModel)model);
        }

        public void Set(object model, Type type)
        {
            modelService.SetServerDataModel(model, type);
        }

        public T Get<T>() where T: class
        {
            return (T) modelService.GetServerDataModel<IServerDataModel>();
        }

        public object Get(string name, out Type type)
        {
            return modelService.GetServerDataModel(name, out type);
        }

        public IEnumerator OnChange<T>(float pollDelay, Action<T> onChange) where T: class
        {
            yield return null;
        }
    }
}

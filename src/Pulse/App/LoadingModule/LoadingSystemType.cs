/*
 * Three loading system kinds; ILoadingRepositoryFactory reports the current one.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.LoadingModule
{
    public enum LoadingSystemType
    {
        Default,
        Ids,
        All
    }
}

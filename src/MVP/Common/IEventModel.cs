/*
 * Model that listeners subscribe to and unsubscribe from with Action<T> callbacks.
 */
using System;

namespace BridaFen.MVP.Common
{
    public interface IEventModel<T>
    {
        void Subscribe(Action<T> action);
        void Unsubscribe(Action<T> action);
    }
}

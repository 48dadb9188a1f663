/*
 * Declares an int currency amount, listeners that each receive an int on updates, and Reset.
 */
using System;

namespace BridaFen.Pulse.App.CurrencyModule.Model
{
    public interface ICurrency
    {
        int Amount { get; }

        void RegisterCurrencyUpdatedListener(Action<int> listener);

        void UnregisterCurrencyUpdatedListener(Action<int> listener);

        void Reset();
    }
}

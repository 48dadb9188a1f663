/*
 * One popup request: its name, a data flag, a close callback, a blocker kind and a writable
 * priority flag.
 */
using System;

namespace BridaFen.MVP.Popups.Messages
{
    public interface IPopupRequestModel
    {
        string PopupName { get; }

        bool ContainsData { get; }

        Action OnClose { get; }

        BlockerType BackgroundBlocker { get; }

        bool IsHighPriority { get; set; }
    }
}

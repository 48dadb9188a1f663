/*
 * Lock and Unlock each return a bool; IsLocked exposes the state.
 */
namespace BridaFen.MVP.Popups.Lock
{
    public interface IPopupSystemLocker
    {
        bool Lock();
        
        bool Unlock();
        
        bool IsLocked { get; }
    }
}

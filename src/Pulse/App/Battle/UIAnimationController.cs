/*
 * Exposes the stored data object cast to T, giving null when it is unset or of another type.
 */
namespace BridaFen.Pulse.App.Battle
{
  public class UIAnimationController<T> : BaseUIAnimationController where T : class
  {
    public T DataObject
    {
      get
      {
        if (GenericDataObject != null)
        {
          return GenericDataObject as T;
        }
        return null;
      }
    }
  }
}

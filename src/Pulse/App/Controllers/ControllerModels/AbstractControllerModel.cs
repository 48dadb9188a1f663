/*
 * Empty base class for controller models; its protected constructor is reachable only from
 * subclasses.
 */
namespace BridaFen.Pulse.App.Controllers.ControllerModels
{
    public abstract class AbstractControllerModel
    {
        protected AbstractControllerModel()
        {
        }
    }
}

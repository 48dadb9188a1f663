/*
 * Keeps the base StartSetup, which does nothing and never invokes the success callback.
 */
namespace BridaFen.Pulse.App.Controllers
{
  public class DevelopmentEnvironmentSetupController : BaseEnvironmentSetupController
  {

  }
}

/*
 * Holds a character for a card controller. The constructor stores its characterStats argument in
 * characterModel as given, with no null check.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ControllerModels
{
    public class BaseCardControllerModel : AbstractControllerModel
    {
        public ICharacter characterModel;

        public BaseCardControllerModel(ICharacter characterStats)
        {
            characterModel = characterStats;
        }
    }
}

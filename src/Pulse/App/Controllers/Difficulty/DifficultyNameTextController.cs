/*
 * Shows a difficulty's localized name in upper case; setting the property with null throws.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.Difficulty
{
    public class DifficultyNameTextController : TextController
    {
        public IDifficulty difficulty
        {
            set
            {
                Text = value.LocalizedName.ToUpper();
            }
        }
    }
}

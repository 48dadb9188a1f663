/*
 * Carries a battle card's character, whether it is the leader, and a selection callback. isLeader
 * defaults to false and the callback to null, so code that invokes it has to allow for null.
 */
using System;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ControllerModels
{
    public class BattleCardControllerModel : AbstractControllerModel
    {
        public ICharacter characterStats;
        public bool isLeader;

        /// <summary>
        /// Typed to take the ICharacter; it stays null when the constructor's optional argument is
        /// omitted.
        /// </summary>
        public Action<ICharacter> onSelectCharacterEvent;

        public BattleCardControllerModel(ICharacter characterStats, bool isLeader = false, Action<ICharacter> onSelectCharacterEvent = null)
        {
            this.characterStats = characterStats;
            this.isLeader = isLeader;
            this.onSelectCharacterEvent = onSelectCharacterEvent;
        }
    }
}

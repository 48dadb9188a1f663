/*
 * Bundles the battle service with two optional callbacks. OnQuit and OnLoadComplete default to
 * null when omitted, so code that invokes them must check for null. Only the constructor sets any
 * of the three.
 */
using BridaFen.Pulse.Domain.BattleModule.Services;
using System;

namespace BridaFen.Pulse.Presentation.Popups.PauseMenu
{
    public class PauseMenuPopupRequestData
    {
        #region External Properties
        public Action OnQuit { get; private set; }
        public Action OnLoadComplete { get; private set; }
        public IBattleService BattleService { get; private set; }
        #endregion

        #region Constructors

        public PauseMenuPopupRequestData(IBattleService battleService, Action onQuit = null, Action onLoadComplete = null)
        {
            this.OnQuit = onQuit;
            this.BattleService = battleService;
            this.OnLoadComplete = onLoadComplete;
        }

        #endregion
    }
}

/*
 * Runs the custom battle panel. Each time it is enabled, it loads all characters, active skills
 * and visual effects from master data into both team editors. Play collects both teams' token
 * values into one dictionary through GetTokenData, invokes OnPlay and then hides the panel. Every
 * deactivation plays the cancel sound, whether the panel closed through Play or Cancel.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.ModuleTest
{
    public class CustomBattleController : MonoBehaviour
    {
        [Inject]
        private IDataModelService _dataModelService;

        [SerializeField]
        private TestTeamController playerTeamController;

        [SerializeField]
        private TestTeamController enemyTeamController;

        /// <summary>
        /// Starts as an empty action rather than null, so pressing Play does nothing until a
        /// handler is assigned.
        /// </summary>
        public System.Action OnPlay = () => { };

        #region UI Callbacks

        /// <summary>
        /// Each activation rebuilds the dropdown lists. Both teams get the same three lists, taken
        /// from the values of the master data dictionaries.
        /// </summary>
        public void OnEnable()
        {
            List<ICharacter> charactersList = _dataModelService.GetDictionaryMasterDataModel<ICharacter>().Values.ToList();
            List<IActiveSkill> activeSkills = _dataModelService.GetDictionaryMasterDataModel<IActiveSkill>().Values.ToList();
            List<IBattleVisualEffect> battleVisualEffects = _dataModelService.GetDictionaryMasterDataModel<IBattleVisualEffect>().Values.ToList();

            InitializeTeam(playerTeamController, charactersList, activeSkills, battleVisualEffects);
            InitializeTeam(enemyTeamController, charactersList, activeSkills, battleVisualEffects);

        }

        /// <summary>
        /// A team left unassigned in the inspector is skipped here.
        /// </summary>
        private void InitializeTeam(TestTeamController testTeamController, List<ICharacter> charactersList, List<IActiveSkill> activeSkills, List<IBattleVisualEffect> battleVisualEffects)
        {
            if (testTeamController != null)
            {
                testTeamController.Initialize(charactersList, activeSkills, battleVisualEffects);
            }
        }

        /// <summary>
        /// Player tokens are added before enemy tokens. Each team builds its dictionary from its
        /// own TokenIds.
        /// </summary>
        public Dictionary<string, string> GetTokenData()
        {
            var tokenResults = new Dictionary<string, string>();
            var playerData = playerTeamController.GetTokensDataAsDictionary();
            var enemyData = enemyTeamController.GetTokensDataAsDictionary();

            tokenResults.AddEntriesFromDictionary(playerData);
            tokenResults.AddEntriesFromDictionary(enemyData);


            return tokenResults;
        }

        /// <summary>
        /// The panel closes only when OnPlay is non-null. Closing triggers OnDisable, so the cancel
        /// sound also plays after Play.
        /// </summary>
        public void OnPlayPressed()
        {
            if (OnPlay != null)
            {
                OnPlay();
                OnCancelPressed();
            }
        }

        public void OnCancelPressed()
        {
            gameObject.SetActive(false);
        }

        public void OnDisable()
        {
            AudioTriggerExtensions.PlaySfx(AudioTrigger.Cancel, null);
        }
        #endregion



    }
}

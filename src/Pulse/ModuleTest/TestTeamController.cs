/*
 * Edits one test team: several character dropdowns, one active skill, one visual effect, and
 * integer fields for unit HP and damage received. Initialize fills the dropdowns from master data
 * lists. GetTokensDataAsDictionary turns the current picks into token id to value strings,
 * including a derived final damage value. Every dropdown needs a selected item before that call,
 * since each selection's Id is read.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.ModuleTest
{
    public class TestTeamController : MonoBehaviour
    {

        [SerializeField] private CharacterDropdownController[] characterDropdowns;
        [SerializeField] private ActiveSkillDropdownController activeSkillDropdown;
        [SerializeField] private BattleVisualEffectlDropdownController visualEffectDropdown;

        [SerializeField] private TokenIntegerController unitsHpController;
        [SerializeField] private TokenIntegerController unitsDamageReceivedController;

        /// <summary>
        /// The token key that receives HP minus damage received.
        /// </summary>
        [SerializeField] private string finalDamageToken;
        #region UI Callbacks        

        /// <summary>
        /// Every character dropdown gets the same character list.
        /// </summary>
        public void Initialize(List<ICharacter> options, List<IActiveSkill> activeSkills, List<IBattleVisualEffect> battleVisualEffects)
        {
            foreach (CharacterDropdownController characterDropdown in characterDropdowns)
            {
                characterDropdown.LocalOptionsData = options;
            }
            activeSkillDropdown.LocalOptionsData = activeSkills;
            visualEffectDropdown.LocalOptionsData = battleVisualEffects;
        }

        /// <summary>
        /// When two entries share a TokenId, the first one added keeps its value and later ones are
        /// skipped. Character dropdowns come first, then skill, effect, HP, damage received and
        /// final damage.
        /// </summary>
        public Dictionary<string, string> GetTokensDataAsDictionary()
        {
            var dataDictionary = new Dictionary<string, string>();
            foreach (CharacterDropdownController characterDropdown in characterDropdowns)
            {
                if (!dataDictionary.ContainsKey(characterDropdown.TokenId))
                {
                    dataDictionary.Add(characterDropdown.TokenId, characterDropdown.SelectedDataModel.Id.ToString());
                }

            }

            TryAddDictionaryTokenValue(dataDictionary, activeSkillDropdown.TokenId, activeSkillDropdown.SelectedDataModel.Id.ToString());
            TryAddDictionaryTokenValue(dataDictionary, visualEffectDropdown.TokenId, visualEffectDropdown.SelectedDataModel.Id.ToString());
            TryAddDictionaryTokenValue(dataDictionary, unitsHpController.TokenId, unitsHpController.ValueAsAString);
            TryAddDictionaryTokenValue(dataDictionary, unitsDamageReceivedController.TokenId, unitsDamageReceivedController.ValueAsAString);
            // For example, HP 1000 with damage received 250 gives "750". A value above HP gives a
            // negative result.
            TryAddDictionaryTokenValue(dataDictionary, finalDamageToken, (unitsHpController.Value - unitsDamageReceivedController.Value).ToString());

            return dataDictionary;
        }

        private void TryAddDictionaryTokenValue(Dictionary<string, string> resultDictionary, string tokenId, string value)
        {
            if (!resultDictionary.ContainsKey(tokenId))
            {
                resultDictionary.Add(tokenId, value);
            }
        }


        #endregion



    }
}

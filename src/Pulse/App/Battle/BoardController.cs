/*
 * Holds serialized references to one battle board's parts and hands them out, some by team. These
 * parts are the turn indicator, camera and board slots, per-team pre-battle, battle and leader
 * slot controllers, a player prompt glow and a rarity particle factory. Team lookups switch on
 * Player and Enemy and return null for any other value. Awake caches the GameObject, so
 * BoardGameObject is filled only once Awake has run.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class BoardController : MonoBehaviour
    {
        [SerializeField]
        TurnIndicatorController turnIndicatorController;
        
        [SerializeField]
        SlotController _boardCameraSlot;
        
        [SerializeField]
        SlotController _boardSlots;

        [SerializeField]
        Transform boardTransform;

        /// <summary>
        /// Set in Awake; null before then.
        /// </summary>
        GameObject _gameObject;

        public TurnIndicatorController TurnIndicatorController => turnIndicatorController;

        public SlotController BoardCameraSlot => _boardCameraSlot;

        public SlotController BoardSlots => _boardSlots;

        public Transform BoardTransform => boardTransform;

        public GameObject BoardGameObject => _gameObject;

        /// <summary>
        /// Defaults to true unless changed in the inspector; this class only exposes it.
        /// </summary>
        [SerializeField]
        bool destroyOnTransition = true;

        public bool DestroyOnTransition => destroyOnTransition;

        [SerializeField]
        private GameObject playerPromptGlow;
        
        [SerializeField]
        private SlotController _playerPreBattleSlots;

        [SerializeField]
        private SlotController _playerBattleSlots;

        [SerializeField]
        private SlotController _playerLeaderSlot;

        [SerializeField]
        private SlotController _enemyPreBattleSlots;

        [SerializeField]
        private SlotController _enemyBattleSlots;

        [SerializeField]
        private SlotController _enemyLeaderSlot;

        [SerializeField]
        BoardCardRarityParticlesFactory  _boarCardRarityParticles;

        void Awake()
        {
            _gameObject = gameObject;
        }

        /// <summary>
        /// Team values other than Player and Enemy fall through to null, so callers must handle a
        /// null controller; the same holds for the battle and leader lookups below.
        /// </summary>
        public SlotController GetPreBattleSlotControllerWithTeam(BattleConstants.Team team)
        {
            switch(team)
            {
                case BattleConstants.Team.Player:
                    return _playerPreBattleSlots;
                
                case BattleConstants.Team.Enemy:
                    return _enemyPreBattleSlots;
            }

            return null;
        }

        public SlotController GetBattleSlotControllerWithTeam(BattleConstants.Team team)
        {
            switch(team)
            {
                case BattleConstants.Team.Player:
                    return _playerBattleSlots;
                
                case BattleConstants.Team.Enemy:
                    return _enemyBattleSlots;
            }

            return null;
        }

        public SlotController GetLeaderSlotControllerWithTeam(BattleConstants.Team team)
        {
            switch(team)
            {
                case BattleConstants.Team.Player:
                    return _playerLeaderSlot;
                
                case BattleConstants.Team.Enemy:
                    return _enemyLeaderSlot;
            }

            return null;
        }

        /// <summary>
        /// Only the player side has a glow, so for Enemy the lookup returns null and nothing is
        /// toggled.
        /// </summary>
        public void SetPromptGlowStateWithTeam(BattleConstants.Team team, bool state)
        {
            var obj = GetPromptGlowWithTeam(team);

            if(obj != null)
            {
                obj.SetActive(state);
            }
        }

        GameObject GetPromptGlowWithTeam(BattleConstants.Team team)
        {
            switch(team)
            {
                case BattleConstants.Team.Player:
                    return playerPromptGlow;
            }
            return null;
        }
        
        /// <summary>
        /// Returns whatever Transform the particle factory creates for this rarity and slot.
        /// </summary>
        public Transform AddBoarCardRarityParticles(CharacterConstants.CardRarity rarity, Transform slot)
        {
            return _boarCardRarityParticles.Create( rarity, slot);
        }
    }
}

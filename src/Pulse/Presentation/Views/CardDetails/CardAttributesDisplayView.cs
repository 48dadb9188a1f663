/*
 * Fills six stat rows (HP, attack, defense, magic attack, magic defense, speed) and optional level
 * and fusion views from character stats. Init and LoadBuffs store the result of stats.Clone() in
 * characterStats, and AddStatsBoost and RemoveStatsBoost then add or remove rune stats on that
 * stored object and redraw every row, so one of those two must have run first.
 * InitWithBattleCharacter reads the caller's stats directly and leaves the stored object as it
 * was. Reset hands off to each row's own Reset.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    using Constants = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

    /// <summary>
    /// Class <c>CardAttributesDisplayView</c> represents the view for digital card attributes display.
    /// </summary>
    public class CardAttributesDisplayView : MonoBehaviour
    {
        /// <summary>
        /// The six stat rows are used without null checks in every method, so all of them must be
        /// assigned in the inspector.
        /// </summary>
        [SerializeField] private CardAttributeController hpLabel = null;
        [SerializeField] private CardAttributeController attackLabel = null;
        [SerializeField] private CardAttributeController defenseLabel = null;
        [SerializeField] private CardAttributeController magicAttackLabel = null;
        [SerializeField] private CardAttributeController magicDefenseLabel = null;
        [SerializeField] private CardAttributeController speedLabel = null;
        /// <summary>
        /// Level and fusion views are optional: each use is guarded by a null check.
        /// </summary>
        [SerializeField] private CardLevelView levelView = null;
        [SerializeField] private CardFusionView cardFusionView = null;

        /// <summary>
        /// Set only by Init and LoadBuffs; it stays null until one of them runs, and AddStatsBoost
        /// and RemoveStatsBoost dereference it.
        /// </summary>
        private ICharacterProfileStats characterStats;

        /// <summary>
        /// Initializes profile card attribute values.
        /// </summary>
        /// <param name="stats">
        /// character data
        /// </param>
        public void Init(ICharacterProfileStats stats)
        {
            // Stores the object returned by Clone rather than stats itself, so rune changes made
            // later go to that object; the cast throws InvalidCastException if Clone returns any
            // other ICharacterProfileStats type.
            characterStats = (CharacterProfileStats) stats.Clone();
            // Arguments per row: stat type, awaken value, current value, a changed flag, whether
            // Essences has the stat, the enemy stat (named so it can sit in sixth place), and
            // whether BoostsValues has the stat. Example: BaseHp 1000 and Hp 1150 give a changed
            // flag of true; equal values give false.
            hpLabel.Init(Constants.StatsType.HP, characterStats.AwakenHp, characterStats.Hp, characterStats.BaseHp != characterStats.Hp, characterStats.Essences.ContainsKey(Constants.StatsType.HP), enemyCharacterStat: characterStats.EnemyCharacterStatsHP, characterStats.BoostsValues.ContainsKey(Constants.StatsType.HP));
            attackLabel.Init(Constants.StatsType.ATTACK, characterStats.AwakenAttack, characterStats.Attack, characterStats.BaseAttack != characterStats.Attack, characterStats.Essences.ContainsKey(Constants.StatsType.ATTACK), enemyCharacterStat: characterStats.EnemyCharacterStatsAttack, characterStats.BoostsValues.ContainsKey(Constants.StatsType.ATTACK));
            defenseLabel.Init(Constants.StatsType.DEFENSE, characterStats.AwakenDefense, characterStats.Defense, characterStats.BaseDefense != characterStats.Defense, characterStats.Essences.ContainsKey(Constants.StatsType.DEFENSE), enemyCharacterStat: characterStats.EnemyCharacterStatsDefense, characterStats.BoostsValues.ContainsKey(Constants.StatsType.DEFENSE));
            magicAttackLabel.Init(Constants.StatsType.MAGIC_ATTACK, characterStats.AwakenMagicAttack, characterStats.MagicAttack, characterStats.BaseMagicAttack != characterStats.MagicAttack, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_ATTACK), enemyCharacterStat: characterStats.EnemyCharacterStatsMagicAttack, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_ATTACK));
            magicDefenseLabel.Init(Constants.StatsType.MAGIC_DEFENSE, characterStats.AwakenMagicDefense, characterStats.MagicDefense, characterStats.BaseMagicDefense != characterStats.MagicDefense, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_DEFENSE), enemyCharacterStat: characterStats.EnemyCharacterStatsMagicDefense, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_DEFENSE));
            // The speed row is fed from the Agility fields.
            speedLabel.Init(Constants.StatsType.SPEED, characterStats.AwakenAgility, characterStats.Agility, characterStats.BaseAgility != characterStats.Agility, characterStats.Essences.ContainsKey(Constants.StatsType.SPEED), enemyCharacterStat: characterStats.EnemyCharacterStatsSpeed, characterStats.BoostsValues.ContainsKey(Constants.StatsType.SPEED));
            // Only this method updates the fusion view; the battle and buff paths leave it as it
            // was.
            if (cardFusionView != null)
            {
                cardFusionView.UpdateView(characterStats.Fusion, characterStats.MaxFusion);
            }

            if (levelView != null)
            {
                // Level, max level and progress all come from the profile stats here.
                levelView.Init(characterStats.Level, characterStats.LevelMax, characterStats.CurrentLevelProgressPercentage);
            }
        }

        /// <summary>
        /// Initializes battle card attribute values.
        /// </summary>
        /// <param name="characterStats">
        /// character stats
        /// </param>
        /// <param name="gamerBattleCharacter">
        /// gamer battle character
        /// </param>
        public void InitWithBattleCharacter(ICharacterProfileStats characterStats, IGamerBattleCharacter gamerBattleCharacter)
        {
            // The parameter characterStats hides the field of the same name, so this method
            // neither reads nor replaces the stored object. In the sixth slot each row gets the
            // battle character's current value (here Hp) instead of the enemy stat.
            hpLabel.Init(Constants.StatsType.HP, characterStats.AwakenHp, characterStats.Hp, characterStats.BaseHp != characterStats.Hp, characterStats.Essences.ContainsKey(Constants.StatsType.HP), gamerBattleCharacter.Hp, characterStats.BoostsValues.ContainsKey(Constants.StatsType.HP));
            attackLabel.Init(Constants.StatsType.ATTACK, characterStats.AwakenAttack, characterStats.Attack, characterStats.BaseAttack != characterStats.Attack, characterStats.Essences.ContainsKey(Constants.StatsType.ATTACK), gamerBattleCharacter.Atk, characterStats.BoostsValues.ContainsKey(Constants.StatsType.ATTACK));
            defenseLabel.Init(Constants.StatsType.DEFENSE, characterStats.AwakenDefense, characterStats.Defense, characterStats.BaseDefense != characterStats.Defense, characterStats.Essences.ContainsKey(Constants.StatsType.DEFENSE), gamerBattleCharacter.Def, characterStats.BoostsValues.ContainsKey(Constants.StatsType.DEFENSE));
            magicAttackLabel.Init(Constants.StatsType.MAGIC_ATTACK, characterStats.AwakenMagicAttack, characterStats.MagicAttack, characterStats.BaseMagicAttack != characterStats.MagicAttack, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_ATTACK), gamerBattleCharacter.MagAtk, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_ATTACK));
            magicDefenseLabel.Init(Constants.StatsType.MAGIC_DEFENSE, characterStats.AwakenMagicDefense, characterStats.MagicDefense, characterStats.BaseMagicDefense != characterStats.MagicDefense, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_DEFENSE), gamerBattleCharacter.MagDef, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_DEFENSE));
            speedLabel.Init(Constants.StatsType.SPEED, characterStats.AwakenAgility, characterStats.Agility, characterStats.BaseAgility != characterStats.Agility, characterStats.Essences.ContainsKey(Constants.StatsType.SPEED), gamerBattleCharacter.Speed, characterStats.BoostsValues.ContainsKey(Constants.StatsType.SPEED));

            if (levelView != null)
            {
                // The level comes from the battle character while max level and progress come from
                // the profile. For example, battle level 12 with LevelMax 40 shows 12 of 40.
                levelView.Init(gamerBattleCharacter.Level, characterStats.LevelMax, characterStats.CurrentLevelProgressPercentage);
            }
        }

        /// <summary>
        /// Loads character buff values.
        /// </summary>
        /// <param name="stats">
        /// character stats
        /// </param>
        /// <param name="gamerBattleCharacter">
        /// gamer battle character
        /// </param>
        /// <param name="buffsEffectData">
        /// buff effect data
        /// </param>
        public void LoadBuffs(ICharacterProfileStats stats, IGamerBattleCharacter gamerBattleCharacter, Dictionary<string, IBuffEffectData> buffsEffectData)
        {
            // A null dictionary leaves both the rows and the stored stats unchanged.
            if (buffsEffectData == null)
            {
                return;
            }
            
            // Replaces the stored stats, so later AddStatsBoost or RemoveStatsBoost calls act on
            // this clone and not on the one from Init.
            characterStats = (CharacterProfileStats) stats.Clone();
            
            // Each entry redraws at most one row. HP and any effect type not listed below match no
            // case. If two entries share a type, the one enumerated last decides that row.
            foreach (IBuffEffectData buffEffectData in buffsEffectData.Values)
            {
                switch (buffEffectData.EffectKeyEnum)
                {
                    case BattleConstants.BuffEffectType.atk:
                        // The battle value goes in the awaken slot and the battle value plus the
                        // buff goes in the current slot, with the buff truncated by the int cast.
                        // Atk 120 with TotalValue 15.7 shows 135 with the changed flag set;
                        // TotalValue 0.4 truncates to 0, so the row shows 120 with the flag
                        // cleared. The enemy stat slot is passed null.
                        attackLabel.Init(Constants.StatsType.ATTACK, gamerBattleCharacter.Atk, gamerBattleCharacter.Atk + (int)buffEffectData.TotalValue, (int)buffEffectData.TotalValue != 0, stats.Essences.ContainsKey(Constants.StatsType.ATTACK), null, characterStats.BoostsValues.ContainsKey(Constants.StatsType.ATTACK));
                        break;
                    case BattleConstants.BuffEffectType.def:
                        // Defense follows the attack pattern, using the battle character's Def.
                        defenseLabel.Init(Constants.StatsType.DEFENSE, gamerBattleCharacter.Def, gamerBattleCharacter.Def + (int)buffEffectData.TotalValue, (int)buffEffectData.TotalValue != 0, stats.Essences.ContainsKey(Constants.StatsType.DEFENSE), null, characterStats.BoostsValues.ContainsKey(Constants.StatsType.DEFENSE));
                        break;
                    case BattleConstants.BuffEffectType.magAtk:
                        // Magic attack follows the same pattern, using MagAtk.
                        magicAttackLabel.Init(Constants.StatsType.MAGIC_ATTACK, gamerBattleCharacter.MagAtk, gamerBattleCharacter.MagAtk + (int)buffEffectData.TotalValue, (int)buffEffectData.TotalValue != 0, stats.Essences.ContainsKey(Constants.StatsType.MAGIC_ATTACK), null, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_ATTACK));
                        break;
                    case BattleConstants.BuffEffectType.magDef:
                        // Magic defense follows the same pattern, using MagDef.
                        magicDefenseLabel.Init(Constants.StatsType.MAGIC_DEFENSE, gamerBattleCharacter.MagDef, gamerBattleCharacter.MagDef + (int)buffEffectData.TotalValue, (int)buffEffectData.TotalValue != 0, stats.Essences.ContainsKey(Constants.StatsType.MAGIC_DEFENSE), null, characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_DEFENSE));
                        break;
                    case BattleConstants.BuffEffectType.speed:
                        // Speed follows the same pattern, using the battle character's Speed.
                        speedLabel.Init(Constants.StatsType.SPEED, gamerBattleCharacter.Speed, gamerBattleCharacter.Speed + (int)buffEffectData.TotalValue, (int)buffEffectData.TotalValue != 0, stats.Essences.ContainsKey(Constants.StatsType.SPEED), null, characterStats.BoostsValues.ContainsKey(Constants.StatsType.SPEED));
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the values of the stats boost item and updates the UI label
        /// </summary>
        /// <param name="statsBoost">
        /// IStatsBoost object
        /// </param>
        public void AddStatsBoost(IStatsBoost statsBoost)
        {
            // Changes only the stored characterStats, which must already be set by Init or
            // LoadBuffs, and then rebuilds all six rows from it.
            characterStats.AddRuneStats(statsBoost);
            // The enemy stat argument is left out because boostsValue is named, so each row gets
            // that parameter's default.
            hpLabel.Init(Constants.StatsType.HP, characterStats.AwakenHp, characterStats.Hp, characterStats.BaseHp != characterStats.Hp, characterStats.Essences.ContainsKey(Constants.StatsType.HP), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.HP));
            attackLabel.Init(Constants.StatsType.ATTACK, characterStats.AwakenAttack, characterStats.Attack, characterStats.BaseAttack != characterStats.Attack, characterStats.Essences.ContainsKey(Constants.StatsType.ATTACK), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.ATTACK));
            defenseLabel.Init(Constants.StatsType.DEFENSE, characterStats.AwakenDefense, characterStats.Defense, characterStats.BaseDefense != characterStats.Defense, characterStats.Essences.ContainsKey(Constants.StatsType.DEFENSE), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.DEFENSE));
            magicAttackLabel.Init(Constants.StatsType.MAGIC_ATTACK, characterStats.AwakenMagicAttack, characterStats.MagicAttack, characterStats.BaseMagicAttack != characterStats.MagicAttack, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_ATTACK), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_ATTACK));
            magicDefenseLabel.Init(Constants.StatsType.MAGIC_DEFENSE, characterStats.AwakenMagicDefense, characterStats.MagicDefense, characterStats.BaseMagicDefense != characterStats.MagicDefense, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_DEFENSE), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_DEFENSE));
            speedLabel.Init(Constants.StatsType.SPEED, characterStats.AwakenAgility, characterStats.Agility, characterStats.BaseAgility != characterStats.Agility, characterStats.Essences.ContainsKey(Constants.StatsType.SPEED), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.SPEED));
        }

        /// <summary>
        /// Removes the values of the stats boost item and updates the UI label
        /// </summary>
        /// <param name="statsBoost">
        /// IStatsBoost object
        /// </param>
        public void RemoveStatsBoost(IStatsBoost statsBoost)
        {
            // Reverses AddStatsBoost on the stored stats and redraws every row the same way. The
            // result depends on what RemoveRuneStats does with a boost that was never added.
            characterStats.RemoveRuneStats(statsBoost);
            hpLabel.Init(Constants.StatsType.HP, characterStats.AwakenHp, characterStats.Hp, characterStats.BaseHp != characterStats.Hp, characterStats.Essences.ContainsKey(Constants.StatsType.HP), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.HP));
            attackLabel.Init(Constants.StatsType.ATTACK, characterStats.AwakenAttack, characterStats.Attack, characterStats.BaseAttack != characterStats.Attack, characterStats.Essences.ContainsKey(Constants.StatsType.ATTACK), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.ATTACK));
            defenseLabel.Init(Constants.StatsType.DEFENSE, characterStats.AwakenDefense, characterStats.Defense, characterStats.BaseDefense != characterStats.Defense, characterStats.Essences.ContainsKey(Constants.StatsType.DEFENSE), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.DEFENSE));
            magicAttackLabel.Init(Constants.StatsType.MAGIC_ATTACK, characterStats.AwakenMagicAttack, characterStats.MagicAttack, characterStats.BaseMagicAttack != characterStats.MagicAttack, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_ATTACK), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_ATTACK));
            magicDefenseLabel.Init(Constants.StatsType.MAGIC_DEFENSE, characterStats.AwakenMagicDefense, characterStats.MagicDefense, characterStats.BaseMagicDefense != characterStats.MagicDefense, characterStats.Essences.ContainsKey(Constants.StatsType.MAGIC_DEFENSE), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.MAGIC_DEFENSE));
            speedLabel.Init(Constants.StatsType.SPEED, characterStats.AwakenAgility, characterStats.Agility, characterStats.BaseAgility != characterStats.Agility, characterStats.Essences.ContainsKey(Constants.StatsType.SPEED), boostsValue: characterStats.BoostsValues.ContainsKey(Constants.StatsType.SPEED));
        }

        /// <summary>
        /// Clear all the updated data.
        /// </summary>
        public void Reset()
        {
            // Clears only the rows; characterStats is kept. Unity also calls a method with this
            // name in the editor when the component is added or reset from the inspector.
            hpLabel.Reset();
            attackLabel.Reset();
            defenseLabel.Reset();
            magicAttackLabel.Reset();
            magicDefenseLabel.Reset();
            speedLabel.Reset();
        }
    }
}

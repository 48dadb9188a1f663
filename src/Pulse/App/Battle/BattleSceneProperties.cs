/*
 * Scene component that gathers the battle scene's views and controllers set in the Inspector and
 * serves them through IBattleSceneProperties, so battle code can reach them without searching the
 * scene. Team-keyed getters pick the player or enemy variant and return null for any other team
 * value. The other getters hand back the stored reference as is, which stays null if it was never
 * assigned. Awake also publishes the animation timing asset as the shared BattleAnimationTimes
 * instance.
 */
using UnityEngine;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleSceneProperties : MonoBehaviour, IBattleSceneProperties
    {
        /// <summary>
        /// Both deck controllers are chosen by team in GetBattleDeckController, and the unit lookup
        /// relies on that choice.
        /// </summary>
        [SerializeField]
        private BattleDeckController playerDeckController;
        [SerializeField]
        private BattleDeckController enemyDeckController;
        [SerializeField]
        private BattleCameraController cameraController;
        [SerializeField]
        private Shaker shakeFeedback;
        [SerializeField]
        private MulliganPhaseViewController mulliganPhaseViewController;

        /// <summary>
        /// Player and opponent variants of the same cut-in, picked by team in
        /// GetPureDominanceController.
        /// </summary>
        [SerializeField]
        private BaseUIAnimationController playerPureDominance;
        [SerializeField]
        private BaseUIAnimationController opponentPureDominance;
        [SerializeField]
        private BaseUIAnimationController skillLevelUp;
        [SerializeField]
        private BaseUIAnimationController suddenDeath;
        [SerializeField]
        private BaseUIAnimationController leaderSkill;
        [SerializeField]
        private BaseUIAnimationController mulliganResult;
        [SerializeField]
        private BaseUIAnimationController escalatingSP;
        [SerializeField]
        private BaseUIAnimationController classBoostCutinController;

        [SerializeField]
        private SlotController boardSlotController;

        [SerializeField]
        private BoardController initialBoardController;
        /// <summary>
        /// Copied into the static BattleAnimationTimes.Instance on Awake. Code that reads that
        /// static before this component wakes sees whatever value it held before.
        /// </summary>
        [SerializeField]
        private BattleAnimationTimes animationsParams;
        [SerializeField]
        private Transform initialBoardTransform;
        [SerializeField]
        private WaveTransitionCutinController waveTransitionCutinController;
        /// <summary>
        /// Player and opponent skill cut-ins, selected by team in GetSkillCutInEffectController.
        /// </summary>
        [SerializeField]
        private SkillCutInEffectController skillCutInEffectController;
        [SerializeField]
        private SkillCutInEffectController skillCutInOpponentEffectController;
        [SerializeField]
        private Shaker mainCameraShaker;


        /// <summary>
        /// Runs once when the component wakes. If more than one of these components exists, the
        /// last one to wake decides the shared timings.
        /// </summary>
        private void Awake()
        {
            BattleAnimationTimes.Instance = animationsParams;
        }

        public BoardController GetInitialBoardController()
        {
            return initialBoardController;
        }

        /// <summary>
        /// Resolves a unit in two steps: team to deck controller, then battle character id within
        /// that deck. An unknown team returns null without touching any deck. A known team with an
        /// unmatched id returns whatever the deck's own lookup returns.
        /// </summary>
        public IBattleUnit GetBattleUnitByTeamAndBattleCharacterId(BattleConstants.Team teamType, int battleCharacterId)
        {
            BattleDeckController deckController = GetBattleDeckController(teamType);
            if (deckController == null)
                return null;

            return deckController.GetBattleUnitWithBattleCharacterId(battleCharacterId);
        }

        public BattleDeckController GetBattleDeckController(BattleConstants.Team teamType)
        {
            // Only Player and Enemy are mapped; every other team value returns null, which callers
            // must handle.
            switch (teamType)
            {
                case BattleConstants.Team.Player:
                    return playerDeckController;
                case BattleConstants.Team.Enemy:
                    return enemyDeckController;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the general shake feedback, a separate Shaker from the one GetMainCameraShaker
        /// returns.
        /// </summary>
        public Shaker GetShake()
        {
            return shakeFeedback;
        }

        public BattleCameraController GetBattleCameraController()
        {
            return cameraController;
        }

        public SkillCutInEffectController GetSkillCutInEffectController(BattleConstants.Team teamType)
        {
            switch (teamType)
            {
                case BattleConstants.Team.Player:
                    return skillCutInEffectController;
                case BattleConstants.Team.Enemy:
                    return skillCutInOpponentEffectController;
                default:
                    return null;
            }
        }

        public BaseUIAnimationController GetPureDominanceController(BattleConstants.Team teamType)
        {
            switch (teamType)
            {
                case BattleConstants.Team.Player:
                    return playerPureDominance;
                case BattleConstants.Team.Enemy:
                    return opponentPureDominance;
                default:
                    return null;
            }
        }

        public Shaker GetMainCameraShaker()
        {
            return mainCameraShaker;
        }

        public BaseUIAnimationController GetSkillLevelUpController()
        {
            return skillLevelUp;
        }

        public BaseUIAnimationController GetSuddenDeathController()
        {
            return suddenDeath;
        }

        public BaseUIAnimationController GetLeaderSkillController()
        {
            return leaderSkill;
        }

        public BaseUIAnimationController GetClassBoostCutinController()
        {
            return classBoostCutinController;

        }

        public BaseUIAnimationController GetMulliganResultController()
        {
            return mulliganResult;
        }

        public BaseUIAnimationController GetEscalatingSPController()
        {
            return escalatingSP;
        }

        public Transform InitialBoardTransform
        {
            get { return initialBoardTransform; }
        }

        public MulliganPhaseViewController GetMulliganPhaseViewController()
        {
            return mulliganPhaseViewController;
        }

        public SlotController GetBoardSlotController()
        {
            return boardSlotController;
        }

        public WaveTransitionCutinController GetWaveTransitionCutinController()
        {
            return waveTransitionCutinController;
        }
    }
}

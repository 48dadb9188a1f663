/*
 * Holds the tunable durations, easings and scales for the battle result animations as a
 * ScriptableObject asset. Each duration getter divides its stored value by SpeedMultiplier through
 * GetFloatValue, so one multiplier speeds up or slows down every timed step at once. The loop
 * count, scales and ease types are returned unscaled. A static Instance property holds whichever
 * asset is assigned to it.
 */
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.BattleResult.AnimationTimes
{
    /// <summary>
    /// Adds an entry to Unity's create-asset menu so the asset can be made and tuned in the editor.
    /// </summary>
    [CreateAssetMenu]
    public class BattleResultAnimationTimes : ScriptableObject
    {
        /// <summary>
        /// Shared through Instance. Only the Instance setter assigns it, so reads made before any
        /// assignment return null.
        /// </summary>
        private static BattleResultAnimationTimes instance;

        private BattleResultAnimationTimes() { }

        public static BattleResultAnimationTimes Instance
        {
            get
            {
                if (instance == null)
                {
                }

                return instance;
            }
            set
            {
                instance = value;
            }
        }

        #region Speed Modifier
        /// <summary>
        /// The serialized default of 1 returns durations as authored. Values above 1 shorten them
        /// and values between 0 and 1 lengthen them.
        /// </summary>
        [Header("Multiplier")]
        [SerializeField] private float _speedMultiplier = 1;
        public float SpeedMultiplier
        {
            get
            {
                return _speedMultiplier;
            }
            // Zero or negative input becomes 1. For example, setting 0 or -2 gives 1 and durations
            // return to their authored values, while setting 0.5 doubles every duration.
            set
            {
                var newValue = value;
                newValue = newValue <= 0 ? 1 : newValue;
                _speedMultiplier = newValue;
            }
        }
        #endregion

        #region Common
        /// <summary>
        /// These four fields are private and have no SerializeField, so Unity does not serialize
        /// them. They keep the values written here and are still divided by the multiplier.
        /// </summary>
        [Header("Common")]

        float common_Quarter_Second = 0.25f;
        public float Common_Quarter_Second { get { return GetFloatValue(common_Quarter_Second); } }

        float common_Half_Second = 0.5f;
        public float Common_Half_Second { get { return GetFloatValue(common_Half_Second); } }

        float common_One_Second = 1f;
        public float Common_One_Second { get { return GetFloatValue(common_One_Second); } }

        float common_Two_Seconds = 2f;
        public float Common_Two_Seconds { get { return GetFloatValue(common_Two_Seconds); } }
        #endregion

        #region Phases
        /// <summary>
        /// Range only bounds the inspector slider. The getter scales whatever is stored: 0.6 with a
        /// multiplier of 2 returns 0.3.
        /// </summary>
        [Header("CommonResultPopup")]

        [Range(0.0f, 2.0f)]
        [SerializeField] private float phases_transition_duration = 0.6f;
        public float Phases_transition_duration { get { return GetFloatValue(phases_transition_duration); } }

        [Range(0.0f, 2.0f)]
        [SerializeField] private float phases_autoSkip_duration = 0.6f;
        public float Phases_autoSkip_duration { get { return GetFloatValue(phases_autoSkip_duration); } }
        #endregion

        #region Persuade
        [Header("Persuade")]

        [Range(0.0f, 2.0f)]
        [SerializeField] private float persuade_characterMove_duration = 0.6f;
        public float Persuade_characterMove_duration { get { return GetFloatValue(persuade_characterMove_duration); } }

        /// <summary>
        /// Ease values are public serialized fields read directly, so the speed multiplier does not
        /// change them.
        /// </summary>
        [SerializeField] public Ease Persuade_characterMove_easeType = Ease.Linear;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float persuade_fade_duration = 0.5f;
        /// <summary>
        /// The public name differs from its backing field, but both refer to the same fade
        /// duration.
        /// </summary>
        public float Persuade_uiFade_duration { get { return GetFloatValue(persuade_fade_duration); } }
        [SerializeField] public Ease Persuade_uiFade_easeType = Ease.Linear;

        [Range(0.0f, 5.0f)]
        [SerializeField] private float persuade_chancesFill_duration = 1.0f;
        public float Persuade_chancesFill_duration { get { return GetFloatValue(persuade_chancesFill_duration); } }
        [SerializeField] public Ease Persuade_chancesFill_easeType = Ease.OutCirc;

        [Range(0.0f, 10.0f)]
        [SerializeField] private float persuade_chancesSpin_duration = 4.0f;
        /// <summary>
        /// With a multiplier of 2 the 4.0 spin duration returns 2.0.
        /// </summary>
        public float Persuade_chancesSpin_duration { get { return GetFloatValue(persuade_chancesSpin_duration); } }
        [SerializeField] public Ease Persuade_chancesSpin_easeType = Ease.OutCirc;
        
        [Range(0, 50)]
        [SerializeField] private int persuade_chancesLoops_quantity = 10;
        /// <summary>
        /// An int returned as stored and not passed through GetFloatValue. A multiplier of 2 halves
        /// the spin duration but keeps the same 10 loops.
        /// </summary>
        public int Persuade_chancesLoops_quantity { get { return persuade_chancesLoops_quantity; } }

        [Range(0f, 5.0f)]
        [SerializeField] private float persuade_beforeCharacterAnimation_waitDuration = 1.0f;
        /// <summary>
        /// Wait durations scale too: the 1.0 default returns 0.5 at a multiplier of 2 and 2.0 at a
        /// multiplier of 0.5.
        /// </summary>
        public float Persuade_beforeCharacterAnimation_waitDuration { get { return GetFloatValue(persuade_beforeCharacterAnimation_waitDuration); } }
        [Range(0f, 5.0f)]
        [SerializeField] private float persuade_afterSpinAnimation_waitDuration = 2.0f;
        public float Persuade_afterSpinAnimation_waitDuration { get { return GetFloatValue(persuade_afterSpinAnimation_waitDuration); } }


        [Range(0f, 5.0f)]
        [SerializeField] private float persuade_afterResult_waitDuration = 1.0f;
        public float Persuade_afterResult_waitDuration { get { return GetFloatValue(persuade_afterResult_waitDuration); } }
        [Range(0f, 5.0f)]
        [SerializeField] private float persuade_beforeSpinReset_waitDuration = 1.0f;
        public float Persuade_beforeSpinReset_waitDuration { get { return GetFloatValue(persuade_beforeSpinReset_waitDuration); } }
        [Range(0f, 5.0f)]
        [SerializeField] private float persuade_afterSpinReset_waitDuration = 1.0f;
        public float Persuade_afterSpinReset_waitDuration { get { return GetFloatValue(persuade_afterSpinReset_waitDuration); } }
        #endregion

        #region Currency
        [Header("Currency")]
        [SerializeField] private Vector3 currency_starContainer_initialScale = new Vector3(1.5f, 1.5f, 1.5f);
        /// <summary>
        /// Scale vectors are returned as stored, because the multiplier applies only to float
        /// durations.
        /// </summary>
        public Vector3 Currency_starContainer_initialScale { get { return currency_starContainer_initialScale; } }

        [SerializeField] private Vector3 currency_starContainer_finalScale = new Vector3(1.0f, 1.0f, 1.0f);
        public Vector3 Currency_starContainer_finalScale { get { return currency_starContainer_finalScale; } }

        [Range(0.0f, 2.0f)]
        [SerializeField] private float currency_starContainerScale_duration = 0.5f;
        public float Currency_starContainerScale_duration { get { return GetFloatValue(currency_starContainerScale_duration); } }

        [SerializeField] public Ease Currency_starContainerScale_easeType = Ease.OutBack;

        /// <summary>
        /// The attribute order differs from neighbouring fields, but SerializeField and Range apply
        /// the same way.
        /// </summary>
        [SerializeField]
        [Range(0.0f, 2.0f)]
        private float currency_afterShowingText_waitDuration = 0.5f;
        public float Currency_afterShowingText_waitDuration { get { return GetFloatValue(currency_afterShowingText_waitDuration); } }

        [SerializeField]
        [Range(0.0f, 2.0f)]
        private float currency_starMove_duration = 0.5f;
        public float Currency_starMove_duration { get { return GetFloatValue(currency_starMove_duration); } }

        [SerializeField] public Ease Currency_starMove_easeType = Ease.OutCubic;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float currency_rewardsTextChange_duration = 0.5f;
        /// <summary>
        /// Scaled like the other durations: 0.5 returns 0.25 at a multiplier of 2.
        /// </summary>
        public float Currency_rewardsTextChange_duration { get { return GetFloatValue(currency_rewardsTextChange_duration); } }

        [SerializeField] public Ease Currency_rewardsTextChange_easeType = Ease.Linear;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float currency_rewardsTextChange_waitDuration = 0.3f;
        public float Currency_rewardsTextChange_waitDuration { get { return GetFloatValue(currency_rewardsTextChange_waitDuration); } }


        #endregion

        #region Pvp
        [Header("Pvp")]

        [Range(0.0f, 2.0f)]
        [SerializeField] private float pvp_starAppear_duration = 0.5f;
        /// <summary>
        /// Appear and disappear times scale independently of their ease types, so changing the
        /// multiplier keeps each curve's shape and only changes its length.
        /// </summary>
        public float Pvp_starAppear_duration { get { return GetFloatValue(pvp_starAppear_duration); } }
        [SerializeField] public Ease Pvp_starAppear_easeType = Ease.OutBack;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float pvp_starDisappear_duration = 0.5f;
        public float Pvp_starDisappear_duration { get { return GetFloatValue(pvp_starDisappear_duration); } }
        [SerializeField] public Ease Pvp_starDisappear_easeType = Ease.InBack;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float pvp_tierAnimElementsDisappear_duration = 0.5f;
        public float Pvp_tierAnimElementsDisappear_duration { get { return GetFloatValue(pvp_tierAnimElementsDisappear_duration); } }
        [SerializeField] public Ease Pvp_tierAnimElementsDisappear_easeType = Ease.Linear;

        #endregion

        #region Ranking
        [Header("Ranking")]

        [Range(0.0f, 2.0f)]
        [SerializeField] private float ranking_starAppear_duration = 0.5f;
        public float Ranking_starAppear_duration { get { return GetFloatValue(ranking_starAppear_duration); } }
        [SerializeField] public Ease Ranking_starAppear_easeType = Ease.OutBack;

        [Range(0.0f, 2.0f)]
        [SerializeField] private float ranking_textAppear_duration = 0.5f;
        public float Ranking_textAppear_duration { get { return GetFloatValue(ranking_textAppear_duration); } }
        [SerializeField] public Ease Ranking_textAppear_easeType = Ease.Linear;

        #endregion

        #region Xp
        [Header("Xp")]

        [Range(0.0f, 2.0f)]
        [SerializeField] private float xp_fullXpBar_duration = 2.0f;
        public float Xp_fullXpBar_duration { get { return GetFloatValue(xp_fullXpBar_duration); } }
        [SerializeField] public Ease Xp_fullXpBar_easeType = Ease.Linear;

        /// <summary>
        /// Kept in the Xp group despite its different prefix, and scaled like the others.
        /// </summary>
        [Range(0.0f, 2.0f)]
        [SerializeField] private float ep_barFill_duration = 2.0f;
        public float Ep_barFill_duration { get { return GetFloatValue(ep_barFill_duration); } }
        [SerializeField] public Ease Ep_barFill_easeType = Ease.Linear;

        #endregion

        /// <summary>
        /// Plain division by the current multiplier. With SpeedMultiplier 4, a stored 2.0 returns
        /// 0.5, and with the default 1 the stored value comes back unchanged.
        /// </summary>
        private float GetFloatValue(float value)
        {
            return value / SpeedMultiplier;
        }

    }
}

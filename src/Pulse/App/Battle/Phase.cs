namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// Describes different battle phases
    /// </summary>
    public enum Phase
    {
        /// <summary>
        /// NONE 
        /// </summary>
        NONE,

        /// <summary>
        /// INTRO - VS intro animation
        /// </summary>
        INTRO,

        /// <summary>
        /// Mulligan - Opening hand selection & drawing new cards
        /// </summary>
        MULLIGAN,

        /// <summary>
        /// ROUND_START - Clean up in case if needed
        /// </summary>
        ROUND_START,

        /// <summary>
        /// PLAYER_DECISION - Battle UI input is unlocked, player is allowed to make choices and interact, waiting for the 'Ready' button to be pressed
        /// </summary>
        PLAYER_DECISION,

        /// <summary>
        /// WAIT_FOR_OPPONENT_ACTIONS - After pressing the 'Ready' button to advance, this phase waits for opponent action to arrive via network or make a computer logic choice
        /// </summary>
        WAIT_FOR_OPPONENT_ACTIONS,

        /// <summary>
        /// CARDS_PLACEMENT - any cards (including mulligan) need to be updated on the board
        /// </summary>
        CARDS_PLACEMENT,

        /// <summary>
        /// RESOLUTION - an actual battle step where actions are executed and animated
        /// </summary>
        RESOLUTION,

        /// <summary>
        /// ROUND_END - The battle round is finished, check if any more phases left and react on replacements or end of battle
        /// </summary>
        ROUND_END,

        /// <summary>
        /// WAVE_END - The wave is over
        /// </summary>
        WAVE_END,

        /// <summary>
        /// WAVE_TRANSITION - animation that plays between two waves
        /// </summary>
        WAVE_TRANSITION,

        /// <summary>
        /// BATTLE_END - Popup with battle result appears
        /// </summary>
        BATTLE_END,

        /// <summary>
        /// ABANDON - Abandon battle
        /// </summary>
        ABANDON,

        /// <summary>
        /// TIMEOUT_PVP - Unmirrored PVP phase that handles exceeding the round limit
        /// </summary>
        TIMEOUT_PVP,
    }
}

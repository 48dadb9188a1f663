namespace BridaFen.Supernova.Client {
    /// <summary>
    /// Codes group by prefix: 1001/1003 general, 1023 PvP, 1027 guild, 1028 tournament. The last
    /// three digits number each code within its group.
    /// </summary>
    public enum SupernovaErrorCode {
        None = 0,

        // GENERAL
        SessionExpired = 1001001,
        /// <summary>
        /// Name validation codes come in sequence: bad format, bad word, not unique.
        /// </summary>
        InvalidNameFormat = 1003001,
        InvalidWordInName = 1003002,
        NotUniqueName = 1003003,
        EventExpired = 1003004,

        // PVP
        // GENERAL
        PvpGamerAlreadyInBattle = 1023001,
        /// <summary>
        /// PvP codes continue from 1023001.
        /// </summary>
        PvpBadGamerStatus = 1023002,
        PvpActionNotAllowed = 1023003,
        PvpBadGameState = 1023004,

        // GUILD
        // GENERAL
        GuildGamerAlreadyInGuild = 1027001,
        /// <summary>
        /// Guild codes continue from 1027001. 1027007-1027018 are not listed here.
        /// </summary>
        GuildGamerHasNoGuild = 1027002,
        GuildAlreadyExists = 1027003,
        GuildDoesNotExist = 1027004,
        GuildActionNotAllowed = 1027005,
        GuildFull = 1027006,

        // CONTENT PROTECTION
        GuildInvalidFormat = 1027019,
        GuildProfanity = 1027020,

        // Misc
        GuildGamerOutOfSync = 1027021,

        //TOURNAMENT
        // Users may only register for a tournament once
        TournamentRegistrationLimitReached = 1028001,
        /// <summary>
        /// Used when a call needs tournament registration that the user does not have.
        /// </summary>
        TournamentUserNotRegisteredForTournament = 1028002,

        // This error will occur if a user had been eliminated from a tournament and a subsequent call is made to endMatch
        TournamentNoNextMatchUserLost = 1028003,

        /*
        This error will occur if a user had been eliminated from a tournament and won a match in the consolation bracket
        and a subsequent call is made to endMatch.
        */
        TournamentNoNextMatchUserWonConsolationMatch = 1028004,

        /*
        This error will occur if a user won the tournament consolation bracket and a subsequent call is made to endMatch.
        */
        TournamentNoNextMatchUserWonConsolationTournament = 1028005,

        /*
        This error will occur if a matchup in the bracket have not all been defined. Meaning there are not enough match
        results to created the subsequent operation.
        */
        TournamentBracketCreationIncomplete = 1028006,

        /*
        There is no tournament with ID equal to id for the game session.
        */
        TournamentNotFound = 1028007
    }
}

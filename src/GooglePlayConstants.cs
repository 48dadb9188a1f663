/// <summary>
/// Holds twenty achievement identifier strings as public constants, one per achievement, each named
/// achievement_ plus a short key. The class is static, so nothing can create an instance, and
/// callers read the values directly through the class name. Because the fields are const, the C#
/// compiler copies each value into every assembly that reads it, so callers in other assemblies
/// must be rebuilt after a value changes. Each constant stands alone, and no member here lists or
/// iterates over them.
/// </summary>
public static class GooglePlayConstants {
    public const string achievement_provenant_proficient = "YOUR_ACHIEVEMENT_ID_PROVENANT_PROFICIENT";
    public const string achievement_arch_provenant = "YOUR_ACHIEVEMENT_ID_ARCH_PROVENANT";
    public const string achievement_provenant_journeyman = "YOUR_ACHIEVEMENT_ID_PROVENANT_JOURNEYMAN";
    public const string achievement_provenant_ordained = "YOUR_ACHIEVEMENT_ID_PROVENANT_ORDAINED";
    public const string achievement_pack_rat = "YOUR_ACHIEVEMENT_ID_PACK_RAT";
    public const string achievement_dabbler = "YOUR_ACHIEVEMENT_ID_DABBLER";
    public const string achievement_provenant_disciple = "YOUR_ACHIEVEMENT_ID_PROVENANT_DISCIPLE";
    public const string achievement_deck_synergy = "YOUR_ACHIEVEMENT_ID_DECK_SYNERGY";
    public const string achievement_stronger = "YOUR_ACHIEVEMENT_ID_STRONGER";
    public const string achievement_provenant_master = "YOUR_ACHIEVEMENT_ID_PROVENANT_MASTER";
    public const string achievement_fanatic = "YOUR_ACHIEVEMENT_ID_FANATIC";
    public const string achievement_collector = "YOUR_ACHIEVEMENT_ID_COLLECTOR";
    public const string achievement_deck_domination = "YOUR_ACHIEVEMENT_ID_DECK_DOMINATION";
    public const string achievement_provenant_oracle = "YOUR_ACHIEVEMENT_ID_PROVENANT_ORACLE";
    public const string achievement_better = "YOUR_ACHIEVEMENT_ID_BETTER";
    public const string achievement_provenant_adept = "YOUR_ACHIEVEMENT_ID_PROVENANT_ADEPT";
    public const string achievement_provenant_apprentice = "YOUR_ACHIEVEMENT_ID_PROVENANT_APPRENTICE";
    public const string achievement_faster = "YOUR_ACHIEVEMENT_ID_FASTER";
    public const string achievement_hobbyist = "YOUR_ACHIEVEMENT_ID_HOBBYIST";
    public const string achievement_provenant_initiate = "YOUR_ACHIEVEMENT_ID_PROVENANT_INITIATE";
}

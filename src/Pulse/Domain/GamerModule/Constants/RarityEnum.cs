namespace BridaFen.Pulse.Domain.GamerModule.Constants
{
    /// <summary>
    /// Card rarities by their tier names.
    /// </summary>
    public static class RarityEnum
    {
        public const CharacterConstants.CardRarity Gold = CharacterConstants.CardRarity.Legendary;
    }
}

namespace BridaFen.Pulse.App.Constants
{
    /// <summary>
    /// Reward prefab kinds by the icon type of their pools: a single reward has no icon type.
    /// </summary>
    public static class RewardPrefab
    {
        public const InjectionConstants.RewardIconType SingleReward = InjectionConstants.RewardIconType.None;
    }
}

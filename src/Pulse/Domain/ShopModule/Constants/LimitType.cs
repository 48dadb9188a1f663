namespace BridaFen.Pulse.Domain.ShopModule.Constants
{
    /// <summary>
    /// Shop item limits by who they count for: a gamer's limit holds for the item's lifetime.
    /// </summary>
    public static class LimitType
    {
        public const ShopConstants.ItemLimitType GAMER = ShopConstants.ItemLimitType.LifeTime;
    }
}

namespace BridaFen.Pulse.App
{
    /// <summary>
    /// Scene names that scene request models take as their default.
    /// </summary>
    public static class SceneName
    {
        public const string ShOP = "ShopScene";
    }
}

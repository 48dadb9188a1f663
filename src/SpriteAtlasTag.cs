/// <summary>
/// The sprite atlases the dynamic sprite controllers look icons up in; AssetPath gives each its atlas name.
/// </summary>
public enum SpriteAtlasTag
{
	Currency,
	BuffEffect,
	GachaExtras,
	Skills,
	StatsUI,
	Deck
}

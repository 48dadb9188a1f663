/*
 * Sprite set grouped under a settable AtlasTag; sprites are added one by one, fetched by name and
 * unloaded together.
 */
using UnityEngine;

namespace BridaFen.SpriteCacheModule {
	public interface IAtlasDefinition {
    string AtlasTag { get; set; }
    
		void AddSprite(Sprite sprite);

		Sprite GetSpriteByName(string spriteName);

	  void UnloadSprites();
	}
}

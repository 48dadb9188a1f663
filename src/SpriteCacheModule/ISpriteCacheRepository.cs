/*
 * Looks up sprites by atlas tag and sprite name, and unloads one tagged atlas or all of them.
 */
using UnityEngine;

namespace BridaFen.SpriteCacheModule {
	public interface ISpriteCacheRepository {

		Sprite GetSpriteInAtlasByName(string atlasTag, string name);

		void UnloadAtlasWithTag(string atlasTag);

    void UnloadAllAtlases();
	}
}

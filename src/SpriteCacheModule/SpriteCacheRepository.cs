/*
 * Loads atlases lazily by tag and keeps them. The first lookup for a tag loads every sprite under
 * that Resources path into a new AtlasDefinition, and later lookups reuse it. Unloading one tag or
 * all of them releases the textures and drops the entries, so a later lookup loads them again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.SpriteCacheModule
{
	public class SpriteCacheRepository : ISpriteCacheRepository {
		private Dictionary<string, AtlasDefinition> loadedAtlasDefinitions;
		
		public SpriteCacheRepository () {
			loadedAtlasDefinitions = new Dictionary<string, AtlasDefinition>(); 
		}
		
		private void AddAtlasDefinition(AtlasDefinition atlasDefinition) {
			if (loadedAtlasDefinitions.ContainsKey(atlasDefinition.AtlasTag)) {
				return;
			}
			loadedAtlasDefinitions.Add(atlasDefinition.AtlasTag, atlasDefinition);
		}
		
		private AtlasDefinition GetAtlasDefinitionByTag(string atlasTag) {

			if (loadedAtlasDefinitions.ContainsKey(atlasTag)) {
				return loadedAtlasDefinitions[atlasTag];
			}
			return null;
		}
		
		private void LoadSpritesInAtlasDefinition(AtlasDefinition atlasDefinition, Sprite[] sprites) {
			if (atlasDefinition == null) return;
			
			foreach (Sprite spr in sprites) {
				atlasDefinition.AddSprite(spr);
			}
		}
		
		private Sprite[] LoadSpritesFromResources(string path) {
			Sprite[] sprites = Resources.LoadAll<Sprite>(path);
			return sprites;
		}
		
		/// <summary>
		/// The tag doubles as the Resources path. The atlas is registered even when that path
		/// yields no sprites, so a missing path is loaded only once and later calls simply return
		/// null.
		/// </summary>
		public Sprite GetSpriteInAtlasByName (string atlasTag, string spriteName)
		{
			AtlasDefinition atlas = GetAtlasDefinitionByTag (atlasTag);

			if (atlas == null) {
				atlas = new AtlasDefinition (atlasTag ) ;
				AddAtlasDefinition (atlas);
				
				Sprite[] sprites = LoadSpritesFromResources (atlasTag);
				LoadSpritesInAtlasDefinition (atlas, sprites);
			}
			return atlas.GetSpriteByName (spriteName);
		}
		
		
		public void UnloadAtlasWithTag(string atlasTag) {
			AtlasDefinition atlas = GetAtlasDefinitionByTag (atlasTag);
			
			if (atlas != null) {
				atlas.UnloadSprites();
				loadedAtlasDefinitions.Remove(atlasTag);
			}
		}
		
		
		public void UnloadAllAtlases() {
			// Every atlas releases its textures before the map is cleared, so each cached tag is
			// reloaded from Resources on its next lookup.
			foreach(AtlasDefinition atlas in loadedAtlasDefinitions.Values) {
				atlas.UnloadSprites();
			}
			loadedAtlasDefinitions.Clear();
		}

	}
}

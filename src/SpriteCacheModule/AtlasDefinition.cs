/*
 * Caches the sprites of one atlas tag, keyed by sprite name, answers lookups by name and unloads
 * their textures on request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.SpriteCacheModule
{
	public class AtlasDefinition : IAtlasDefinition {
		private Dictionary<string, Sprite> atlasSprites;
		
		public string AtlasTag {get; set; }

		public AtlasDefinition(string atlasTag) {
			atlasSprites = new Dictionary<string, Sprite>();
			this.AtlasTag = atlasTag;
		}
		
		/// <summary>
		/// The first sprite with a given name wins; later sprites with the same name are ignored.
		/// </summary>
		public void AddSprite(Sprite sprite) {
			string spriteName = sprite.name;
			
			if (atlasSprites.ContainsKey(spriteName)) {
				return;
			}
			
			atlasSprites.Add(sprite.name, sprite);
		}
		
		
		/// <summary>
		/// Gets a sprite by its name.
		/// </summary>
		/// <returns>The sprite by name.</returns>
		/// <param name="spriteName">Sprite name.</param>
		public Sprite GetSpriteByName(string spriteName) {
			if( string.IsNullOrEmpty(spriteName) ) return null;

			if (atlasSprites.ContainsKey(spriteName)) {
				return atlasSprites[spriteName];
			}
			return null;
		}
		
		/// <summary>
		/// Unloads each sprite's texture through Resources.UnloadAsset and empties the map, so
		/// lookups return null until sprites are added again.
		/// </summary>
		public void UnloadSprites() {
			foreach(Sprite sprite in atlasSprites.Values) {
				Resources.UnloadAsset( sprite.texture );
			}
			atlasSprites.Clear();
		}
		
	}
}

/*
 * Bridges the untyped card API to typed model data. The sealed object overloads of Initialize and
 * UpdateCharacter cast with 'as' to T or U. A null argument or one of the wrong type makes them
 * return without doing anything; otherwise they forward to typed virtuals that subclasses
 * override. The typed UpdateCharacter stores the model in CharacterModel. AssetType and
 * AssetResolution are backed by serialized inspector fields, so a card placed in a scene already
 * carries its values.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
    using BridaFen.Pulse.Domain.GamerModule.Constants;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.Models;
    using UnityEngine;

    public abstract class AbstractCardController<T, U> : AbstractCardController where T : class where U : class
    {
        private U characterStats;

        [SerializeField]
        private CharacterConstants.CardResolution assetResolution;

        [SerializeField]
        private CharacterConstants.CharacterAssetType assetType = CharacterConstants.CharacterAssetType.Portrait;

        protected AbstractCardController()
        {
        }

        public U CharacterModel
        {
            get { return this.characterStats; }

            set { this.characterStats = value; }
        }

        public virtual void Initialize(T modelData)
        {
        }

        public sealed override void Initialize(object modelData)
        {
            // 'as' turns a value of the wrong type into null, so it is handled the same way as a
            // missing value.
            T tModelData = modelData as T;

            if (tModelData == null)
            {
                return;
            }

            this.Initialize(tModelData);
        }

        /// <summary>
        /// Overrides must call base, or CharacterModel keeps the old model.
        /// </summary>
        public virtual void UpdateCharacter(U characterModel, bool isLeader = false, bool isEnemy = false)
        {
            this.CharacterModel = characterModel;
        }

        public sealed override void UpdateCharacter(object characterModel, bool isLeader = false, bool isEnemy = false)
        {
            U tCharacterModel = characterModel as U;

            if (tCharacterModel == null)
            {
                return;
            }

            this.UpdateCharacter(tCharacterModel, isLeader, isEnemy);
        }

        public override CharacterConstants.CharacterAssetType AssetType
        {
            get { return this.assetType; }

            set { this.assetType = value; }
        }

        public override CharacterConstants.CardResolution AssetResolution
        {
            get { return this.assetResolution; }

            set { this.assetResolution = value; }
        }
    }
}

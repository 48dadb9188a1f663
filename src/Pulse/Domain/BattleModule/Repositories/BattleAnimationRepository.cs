/*
 * Keeps pooled visual-effect objects in first-in-first-out queues grouped by name, and asks the
 * animation factory for the effect animation data of a battle action. Objects go in through
 * RegisterVFXWithName and are checked with IsVFXObjectAvailable. GetVFXObjectWithName takes them
 * out. ClearAllRegisteredVFX hands every remaining object to a caller-supplied cleanup action and
 * then empties the whole pool.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    using System;
    using System.Collections.Generic;

    using BridaFen.Pulse.Domain.BattleModule.Aggregates;
    using BridaFen.Pulse.Domain.BattleModule.Factories;

    public class BattleAnimationRepository : IBattleAnimationRepository
    {
        private IBattleAnimationFactory _battleAnimationFactory;
        /// <summary>
        /// Maps each effect name to its queue of idle objects; a dequeued object is no longer
        /// tracked here unless it is registered again.
        /// </summary>
        private Dictionary<string, Queue<object>> availableVFX;

        public BattleAnimationRepository(IBattleAnimationFactory battleAnimationFactory)
        {
            // The repository cannot produce animation data without the factory, so a missing one
            // fails at construction rather than on first use.
            if (battleAnimationFactory == null)
            {
                throw new ArgumentNullException("[BattleAnimationRepository] Factory reference is null");
            }

            this._battleAnimationFactory = battleAnimationFactory;
            availableVFX = new Dictionary<string, Queue<object>>();
        }

        public List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction)
        {
            List<IEffectAnimationData> animationEffectDataList = new List<IEffectAnimationData>();

            // A null action yields an empty list without calling the factory.
            if (battleAction == null)
            {
                return animationEffectDataList;
            }

            animationEffectDataList = _battleAnimationFactory.GetAnimationEffectDataList(battleAction);

            return animationEffectDataList;
        }

        public void RegisterVFXWithName(string vfxName, object vfxObject)
        {
            if (string.IsNullOrEmpty(vfxName))
            {
                throw new ArgumentNullException("“BattleAnimationRepository] RegisterVFXWithName :: Null VFX Name");
            }

            if (vfxObject == null)
            {
                throw new ArgumentNullException("“BattleAnimationRepository] RegisterVFXWithName :: Null VFXObject Name");
            }

            // The first registration of a name creates its queue and later ones append to it, so
            // registering two objects under "spark" leaves both queued in that order.
            if (!availableVFX.ContainsKey(vfxName))
            {
                availableVFX[vfxName] = new Queue<object>();
            }

            availableVFX[vfxName].Enqueue(vfxObject);
        }

        public bool IsVFXObjectAvailable(string vfxName)
        {
            if (string.IsNullOrEmpty(vfxName))
            {
                throw new ArgumentNullException("[BattleAnimationRepository] IsVFXObjectAvailable :: Null VFX Name");
            }

            // Each test guards the next: the name must be known, its queue present and non-empty,
            // and its front item non-null, so GetVFXObjectWithName only dequeues when something
            // usable is there.
            bool isVFXObjectAvailable =
                availableVFX.ContainsKey(vfxName)
                && availableVFX[vfxName] != null
                && availableVFX[vfxName].Count > 0
                && availableVFX[vfxName].Peek() != null;

            return isVFXObjectAvailable;
        }

        public object GetVFXObjectWithName(string vfxName)
        {
            if (string.IsNullOrEmpty(vfxName))
            {
                throw new ArgumentNullException("[BattleAnimationRepository] GetVFXObjectWithName :: Null VFX Name");
            }

            object vfxObject = null;
            // When nothing is available the result is null rather than an exception, so callers
            // must test the return value.
            if (IsVFXObjectAvailable(vfxName))
            {
                var queueVFXObjectWithName = availableVFX[vfxName];
                vfxObject = queueVFXObjectWithName.Dequeue();
            }

            return vfxObject;
        }

        public void ClearAllRegisteredVFX(Action<object> clearAction)
        {
            object vfxObject = null;
            foreach (var queueVFXObject in this.availableVFX.Values)
            {
                if (queueVFXObject != null)
                {
                    // With a clear action, each object is handed to it in queue order before the
                    // queue is emptied; without one, the objects are dropped with no per-object
                    // cleanup.
                    if (clearAction != null)
                    {
                        while (queueVFXObject.Count > 0)
                        {
                            vfxObject = queueVFXObject.Dequeue();
                            clearAction(vfxObject);
                        }
                    }
                    queueVFXObject.Clear();
                }
            }
            // Every name is removed, so IsVFXObjectAvailable returns false for all names until
            // objects are registered again.
            this.availableVFX.Clear();
        }
    }
}

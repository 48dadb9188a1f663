/*
 * Registers and removes scene listeners: request start and finish handlers receive the request
 * model, while push, pop, reload and load handlers receive the affected scene controller.
 */
namespace BridaFen.MVP.Scenes
{
    public interface ISceneEventController
    {
        void SubscribeOnRequestStart(System.Action<Messages.ISceneRequestModel> action);
        
        void UnsubscribeOnRequestStart(System.Action<Messages.ISceneRequestModel> action);

        void SubscribeOnRequestFinish(System.Action<Messages.ISceneRequestModel> action);

        void UnsubscribeOnRequestFinish(System.Action<Messages.ISceneRequestModel> action);

        void SubscribeOnPush(System.Action<Base.ISceneController> action);

        void UnsubscribeOnPush(System.Action<Base.ISceneController> action);

        void SubscribeOnPop(System.Action<Base.ISceneController> action);

        void UnsubscribeOnPop(System.Action<Base.ISceneController> action);

        void SubscribeOnReload(System.Action<Base.ISceneController> action);

        void UnsubscribeOnReload(System.Action<Base.ISceneController> action);

        void SubscribeOnLoad(System.Action<Base.ISceneController> action);

        void UnsubscribeOnLoad(System.Action<Base.ISceneController> action);

        /// <summary>
        /// This handler takes two strings rather than a model or controller.
        /// </summary>
        void SubscribeOnSceneChanged(System.Action<string, string> action);

        void UnsubscribeOnReload(System.Action<string, string> action);

        /// <summary>
        /// Unlike the push, pop, reload and load events, this handler receives a GameObject instead
        /// of a scene controller.
        /// </summary>
        void SubscribeOnSceneLoaded(System.Action<UnityEngine.GameObject> action);

        void UnsubscribeOnSceneLoaded(System.Action<UnityEngine.GameObject> action);
    }
}

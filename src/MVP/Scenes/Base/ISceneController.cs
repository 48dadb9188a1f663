/*
 * Contract for a scene's controller: it takes a request model, initializes, deinitializes, reloads
 * and closes, reports readiness and its DataExpectations, and can be set persistent.
 */
using UnityEngine;

namespace BridaFen.MVP.Scenes.Base
{
    public interface ISceneController
    {
        void SetRequestModel(Messages.ISceneRequestModel model);

        void Initialize();
        
        void Deinitialize();

        void Reload();
        
        void Close();

        void HandleBackButton(out bool handled);

        void SetPersistent(bool persistent);

        bool IsReady { get; }

        DataExpectations ExpectData { get; }

        GameObject Root { get; }

        string SceneName { get; }

        bool Persistent { get; }
    }
}

/*
 * Carries a single restartingApp flag to the splash scene through a plain SceneRequestModel, with
 * no navigation flags and no scene action set here.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class SplashSceneModel
    {
        public bool restartingApp;

        public SplashSceneModel(bool restartingApp)
        {
            this.restartingApp = restartingApp;
        }
    }

    public class SplashSceneRequestModel : SceneRequestModel<SplashSceneModel>
    {
        public SplashSceneRequestModel(string name, SceneRequestType type, SplashSceneModel content)
            : base(name, type, content)
        {
        }
    }
}

/*
 * Extends ISceneController with the navigation bar flags a scene asks for, the loading type used
 * when it is popped, its root view, push and cache flags, back button handling that reports
 * completion through a callback, an IEnumerator Load, and resource cleanup.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.LoadingModule;
using System.Collections;
using System;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public interface INavigationSceneController : ISceneController
    {
        bool showHeader { get; }
        bool showBackButton { get; }
        bool showQuestButton { get; }
        bool showMenuButton { get; }
        bool showFooter { get; }

        LoadingType PopLoadingType { get; }
        GameObject view { get; }
        bool PushingToThisScene { get; set; }
        bool CachingThisScene { get; set; }

        bool HandleBackButton(Action finishedProcessingBackButton);

        IEnumerator Load();

        void CleanResources();
    }
}

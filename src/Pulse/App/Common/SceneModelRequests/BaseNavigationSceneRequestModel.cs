/*
 * Defines the show/hide flags for the navigation header, footer and buttons that a scene request
 * carries, and the request types that deliver them. BaseNavigationSceneModel holds the flags.
 * BaseNavigationSceneRequestModel<T> wraps a model of type T in a scene request and marks the
 * current scene for DestroyAll unless actionOnCurrentScene is set. Root request types fill the
 * model from defaultRootNavigationSceneModel. Variable-root types start from the same defaults but
 * take the back, menu and quest flags from the caller.
 */
using BridaFen.MVP.Scenes.Messages;
using UnityEngine;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class BaseNavigationSceneModel
    {
        public bool showHeader = true;
        public bool showBackButton = true;
		public bool showMenuButton;
		public bool showQuestButton;
        public bool showFooter;
		/// <summary>
		/// Parameter order is header, back, footer, menu, quest, which differs from the field order
		/// above, so positional calls must follow the parameters. For example, (true, false, true,
		/// false, true) shows the header, the footer and only the quest button.
		/// </summary>
		public BaseNavigationSceneModel(bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
		{
            this.showHeader = showHeader;
			this.showBackButton = showBackButton;
			this.showFooter = showFooter;
			this.showQuestButton = showQuestButton;
			this.showMenuButton = showMenuButton;
        }

        /// <summary>
        /// Each read builds a new instance, so a caller can change the returned flags without
        /// altering what other requests receive.
        /// </summary>
        public static BaseNavigationSceneModel defaultRootNavigationSceneModel
        {
            get
            {
                // note new scenes should implement their own defaults from the base class with their own model types
                return new BaseNavigationSceneModel(true, false, true, false, true);
            }
        }

		/// <summary>
		/// Header and footer stay on from the defaults and only the three button flags are
		/// replaced. For example, (true, true, false) shows the header, back button, footer and
		/// menu button and hides the quest button.
		/// </summary>
		public static BaseNavigationSceneModel VariableRootNavigationSceneModel(bool showBackButton, bool showMenuButton, bool showQuestButton) 
		{
			BaseNavigationSceneModel newModel = defaultRootNavigationSceneModel; 
			newModel.showBackButton = showBackButton;
			newModel.showMenuButton = showMenuButton;
			newModel.showQuestButton = showQuestButton;
			return newModel;
		}
	}

    /// <summary>
    /// Non-generic form for requests whose content is the plain flag model.
    /// </summary>
    public class BaseNavigationSceneRequestModel : BaseNavigationSceneRequestModel<BaseNavigationSceneModel>
    {
        public BaseNavigationSceneRequestModel(string name, SceneRequestType type, BaseNavigationSceneModel content): base(name, type, content)
        {
        }
    }

    public class BaseNavigationSceneRequestModel<T>
        : SceneRequestModel<T> where T : BaseNavigationSceneModel
    {
        public BaseNavigationSceneRequestModel(string name, SceneRequestType type, T content) : base(name, type, content)
        {
            this.content = content;
            // Requests of this family default to DestroyAll for the scene being left; callers
            // change it through actionOnCurrentScene after construction.
            _actionOnCurrent = ActionOnCurrentScene.DestroyAll;
        }

        public T content { get; set; }
        /// <summary>
        /// Write-only; the value goes into the inherited _actionOnCurrent field.
        /// </summary>
        public ActionOnCurrentScene actionOnCurrentScene { set { _actionOnCurrent = value; } }
    }


    /// <summary>
    /// Always passes the root defaults: header and footer shown, back and menu hidden, quest shown.
    /// </summary>
    public class BaseRootNavigationSceneRequestModel : BaseNavigationSceneRequestModel
    {
        public BaseRootNavigationSceneRequestModel(string name, SceneRequestType type)
            : base(name, type, BaseNavigationSceneModel.defaultRootNavigationSceneModel)
        {

        }
    }

    public class BaseVariableRootNavigationSceneRequestModel : BaseNavigationSceneRequestModel
    {
        /// <summary>
        /// Header and footer come from the defaults; the three button flags come from the caller.
        /// </summary>
        public BaseVariableRootNavigationSceneRequestModel(string name, SceneRequestType type, bool showBackButton, bool showMenuButton, bool showQuestButton)
		: base(name, type, BaseNavigationSceneModel.VariableRootNavigationSceneModel(showBackButton, showMenuButton, showQuestButton))
        {

        }

        /// <summary>
        /// Menu button hidden and quest button shown, as the root scene shows them.
        /// </summary>
        public BaseVariableRootNavigationSceneRequestModel(string name, SceneRequestType type, bool showBackButton)
            : this(name, type, showBackButton, false, true)
        {
        }
    }

    public class HomeSceneRequestModel : BaseVariableRootNavigationSceneRequestModel
    {
        public HomeSceneRequestModel(string name, SceneRequestType type, bool showBackButton, bool showMenuButton, bool showQuestButton) :
			base(name, type, showBackButton, showMenuButton, showQuestButton)
        {
        }
    }

    public class WorldSceneRequestModel : BaseRootNavigationSceneRequestModel
    {
        public WorldSceneRequestModel(string name, SceneRequestType type) : base(name, type)
        {
        }
    }

    public class CollectionSceneRequestModel : BaseRootNavigationSceneRequestModel
    {
        public CollectionSceneRequestModel(string name, SceneRequestType type)
            : base(name, type)
        {
        }
    }

    public class GuildSceneRequestModel : BaseRootNavigationSceneRequestModel
    {
        public GuildSceneRequestModel(string name, SceneRequestType type)
            : base(name, type)
        {
        }
    }
		
    public class GachaSceneRequestModel : BaseVariableRootNavigationSceneRequestModel
    {
		public GachaSceneRequestModel(string name, SceneRequestType type, bool showBackButton, bool showMenuButton, bool showQuestButton)
			: base(name, type, showBackButton, showMenuButton, showQuestButton)
        {
        }
    }

    public class SpecialCampaignsListSceneRequestModel : BaseNavigationSceneRequestModel
    {
        public SpecialCampaignsListSceneRequestModel(string name, SceneRequestType type, BaseNavigationSceneModel content)
            : base(name, type, content)
        {
        }
    }
}

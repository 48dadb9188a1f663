/*
 * Header for the stage map that shows the region's localized name and the difficulty tabs. Init
 * passes the serialized colors to the tab loader and must run first, because the loader builds its
 * id-to-tab table there and the Region setter looks tabs up in it. StretchState switches between
 * all tabs enabled and only the current difficulty shown as a fixed label.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.App.Services;
using Zenject;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Controllers.StageMapControllers
{
    public class DifficultySwitchHeaderController : CanvasGroupView
    {
        [SerializeField]
        private LocalizationController regionNameText;
        [SerializeField]
        private Common.UIAnchorState
            strechState;
        [SerializeField]
        private DifficultyTabChildLoader tabLoader;
        [SerializeField] private Color[] difficultyColors;
        [SerializeField] private Color disabledImageColor;

        [Inject] private IRegionService _regionService;
        [Inject] private IWorldMapService _worldMapService;

        public void Init()
        {
            tabLoader.Init(difficultyColors, disabledImageColor);
        }
        
        public IRegion Region
        {
            set
            {
                // Without a name text this setter returns before touching the tabs, so the tab
                // selection and lock states are not updated either.
                if (regionNameText == null)
                {
                    return;
                }

                regionNameText.LocalizeText(value.NameLK);
                // ActiveDifficulty looks up the tab by difficulty id, so it throws if Init has not
                // built the tabs or the current difficulty has no tab.
                tabLoader.ActiveDifficulty = _worldMapService.CurrentDifficulty;  
                tabLoader.Region = value;
            }
        }

        public bool StretchState
        {
            set
            {
                strechState.On = value;
                // Expanded, every tab is shown and clickable again. Collapsed, only the current
                // difficulty's tab stays visible, and it cannot be clicked.
                if (value)
                {
                    tabLoader.EnableAll();
                }
                else
                {
                    tabLoader.DisableExcept(_worldMapService.CurrentDifficulty);
                }
            }
        }
    }
}

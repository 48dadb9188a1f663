/*
 * Controls a single stage node. Once, after injection, it wires the node's text, energy price,
 * stars, boss marker and button. It then repaints them for whichever difficulty is current. After
 * injection it subscribes to difficulty changes from the world map service, and OnDestroy removes
 * that subscription. Init(stage, callback) hands the stage to the base class and runs the same
 * refresh used for difficulty changes. That refresh sets cost, label, stars and status from the
 * stage's data at that difficulty.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Presentation.Views.Maps;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.MapControllers
{
	[RequireComponent( typeof( StageMapNodeView ) )]
	public class StageMapNodeController : MapNodeController<GamerStage,StageMapNodeController>
	{
        [Inject] IWorldMapService               _worldMapService;
		[Inject] IStageService        			_stageService;
		[Inject] private ILocalizationService	_localizationService;
        [Inject] private IEventService			_eventService;

		/// <summary>
		/// Starts at 1 and is overwritten by the Difficulty setter on each refresh.
		/// </summary>
		long						_difficulty = 1;
		StageMapNodeView			view;
		NumberTextController		_campaignText;
		EnergyPriceController		_energyPrice;
		CountIndicator				_starCountIndicator;
		Button						_stageDetailsButton;
		OnOffState					_bossState;

		StageConstants.ProgressStatusType _nodeStatus;

        public StageConstants.ProgressStatusType Status
        {
            get { return _nodeStatus; }
        }

		public int StageNumber
		{
			set
			{	
				// The subtitle is shown only when its key is non-empty and the localization lookup
				// returns text different from the key itself. Otherwise the stage number is shown
				// after the generic stage prefix.
				if (false == String.IsNullOrEmpty(World.Stage.SubtitleLK) && _localizationService.GetStringForKey(World.Stage.SubtitleLK) != World.Stage.SubtitleLK )
				{
					_campaignText.PrefixSpaces			= 0;
					_campaignText.PrefixLocalizationKey = string.Empty;
					_campaignText.LocalizationKey		= World.Stage.SubtitleLK;
				}
				else
				{
                    _campaignText.PrefixSpaces			= 1; //campaign prefix and value are on new lines so we need a padding between the two
					_campaignText.PrefixLocalizationKey = "loc_generic_stage";
					_campaignText.Value					= value;
				}

				// The tutorial tag is set from the stage number in both branches.
				ReferenceTag refTag			= _stageDetailsButton.gameObject.GetOrAddComponent<ReferenceTag>();
				refTag.Tag					= TutorialConstants.ReferenceKeys.StageNode( value );
			}
		}

		public long Difficulty
		{
			set
			{
				_difficulty = value;
				// Takes the base cost for this difficulty from the stage. EnergyCost then passes
				// it through the event service for the current world before it reaches the price
				// display.
				EnergyCost	= _world.GetStageInfoForDifficulty( _difficulty ).EnergyCost;
			}
		}

		int EnergyCost
		{
			set
			{
				_energyPrice.EnergyCost = _eventService.GetEnergyCost( _worldMapService.CurrentWorld, value );
			}
		}

		public int StarCount
		{
			set
			{
				_starCountIndicator.Count = value;
			}
		}

		public bool IsBossStage
		{
			set
			{
				_bossState.On = value;
			}
		}

		public bool IsLocked
		{	
			set
			{	
				view.locked.SetActive( value );
				view.available.SetActive( !value );
                view.nodeButton.interactable = !value;
			}
		}

		public bool InProgress
		{	
			set
			{
				if ( value )
				{
					view.campaignText.color			= view.inProgressTextColor;
					view.energyPriceText.color		= view.inProgressTextColor;
				}
				else
				{
					view.campaignText.color		    = Color.white;
					view.energyPriceText.color		= Color.white;
				}
			}
		}

        public void ChangeNodeStatus( StageConstants.ProgressStatusType newStatus )
        {
            _nodeStatus = newStatus;

            // LOCKED only toggles the lock visuals and leaves the text colours as they were.
            // STARTED, UNLOCKED and CLEARED are drawn alike.
            switch ( _nodeStatus )
			{
				case StageConstants.ProgressStatusType.LOCKED:

					IsLocked = true;
					break;

				case StageConstants.ProgressStatusType.UNLOCKED:
                case StageConstants.ProgressStatusType.STARTED:
                case StageConstants.ProgressStatusType.CLEARED:

					IsLocked = false;
					InProgress = false;
					break;

				case StageConstants.ProgressStatusType.IN_PROGRESS:

					IsLocked = false;
					InProgress = true;
					break;

			}

        }

		[PostInject]
		void Init()
		{
			// Only finds or adds the controllers here. Their values are filled in by
			// HandleDifficultyRefresh.
			view						    = GetComponent<StageMapNodeView>();

			_campaignText				    = view.campaignText.gameObject.GetOrAddComponentWithZenject<NumberTextController>(); //initial value will get filled out in Init method

			NumberTextController energyTextController	= view.energyPriceText.gameObject.GetOrAddComponentWithZenject<NumberTextController>(); //initial value will get filled out in Init method

			EnergyDynamicSpriteController energyIconController  = view.energyIcon.gameObject.GetOrAddComponentWithZenject<EnergyDynamicSpriteController>(); //initial value will get filled out in Init method
			energyIconController.UseRenderersOnView();

			_energyPrice				    = view.energyPriceText.gameObject.GetOrAddComponentWithZenject<EnergyPriceController>(); //initial value will get filled out in Init method
			_energyPrice.SetView( energyTextController, energyIconController );

            // Each star child uses its first child as its on-state object before the
            // CountIndicator on the parent is added.
            foreach ( Transform t in view.stars.transform )
            {
                OnState starState	= t.gameObject.GetOrAddComponentWithZenject<OnState>();
                starState.SetStateObjectToChild( 0 );
            }

			_starCountIndicator			    = view.stars.gameObject.GetOrAddComponentWithZenject<CountIndicator>();
			_stageDetailsButton			    = view.nodeButton;
			_stageDetailsButton.onClick.AddListenerOnce( OnClick );

			_bossState					    = view.nodeStateRoot.gameObject.GetOrAddComponentWithZenject<OnOffState>();
			_bossState.SetView( view.bossNode, view.node );

            // Paired with the unregister in OnDestroy. From here on, every difficulty change
            // repaints this node.
            _worldMapService.ListenForDifficultyChange( HandleDifficultyRefresh );
		}


        void OnDestroy()
        {
            // The null check covers destruction before injection has run.
            if ( _worldMapService != null ) _worldMapService.UnregisterForDifficultyChange( HandleDifficultyRefresh );
        }

        public override void Init( GamerStage stage, Action<StageMapNodeController> callback )
		{
			base.Init( stage, callback );
            // Repaints at once for the current difficulty instead of waiting for the next change.
            HandleDifficultyRefresh( _worldMapService.CurrentDifficulty );
		}
        
		void HandleDifficultyRefresh( long diff )
		{
			long difficulty	                = diff;
			// Difficulty is assigned first because it stores _difficulty, which the star count
			// below reads. With diff 2, for example, the stars shown come from
			// World.GetStarsForDifficulty(2).
			Difficulty	                    = difficulty;
			StageNumber			            = World.Stage.Sid;
			StarCount			            = ( int ) World.GetStarsForDifficulty( _difficulty );
			_energyPrice.EnergyType			= Const.EnergyType.Stamina;

			// Status is fetched per difficulty, so the same stage can show as locked at one
			// difficulty and unlocked at another.
			ChangeNodeStatus( _stageService.GetProgressStatus( _world, difficulty ) );
            view.Show();
		}
	}
}

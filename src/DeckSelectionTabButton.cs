/*
 * Deck tab button that tags its child Button for tutorial lookup. On each click it raises a
 * BlockInput loading state for BLOCK_INPUT_DELAY seconds, then runs the base tab click.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

public class DeckSelectionTabButton : TabButton
{
    [Inject] private ILoadingService _loadingService;
    
    private const float BLOCK_INPUT_DELAY = 0.6f;
    private LoadingType loadingType = LoadingType.BlockInput;

    public int DeckSize { get; set; }
    
    public override void Init(int index, System.Action<int> onClick)
    {
        base.Init(index, onClick);
        Button button = gameObject.GetComponentInChildren<Button>();
        
        var referenceTag = button.gameObject.GetOrAddComponent<ReferenceTag>();
        // The key is derived from the tab index, so each deck tab gets its own tutorial reference.
        referenceTag.Tag = TutorialConstants.ReferenceKeys.DeckButton(index);
    }

    public override void OnClick()
    {
        // A click that arrives while any loading is active is dropped entirely, including the base
        // click.
        if (_loadingService.IsLoading)
            return;
         
        _loadingService.StartLoading(loadingType, null, null);

        StartCoroutine(TapBlockInputDelay());
        base.OnClick();
    }
    
    private IEnumerator TapBlockInputDelay()
    {
        yield return new WaitForSeconds(BLOCK_INPUT_DELAY);
        _loadingService.StopLoading(loadingType, LoadingSystemType.All);
    }
}

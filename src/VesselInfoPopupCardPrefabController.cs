/*
 * Scroller cell that shows one character card and reports clicks to whoever set
 * onItemClickedEvent.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.Models;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;

public class VesselInfoPopupCardPrefabController : EnhancedScrollerCellView
{
    [SerializeField]
    private AbstractCardController cardController;

    public ICharacter CardItemData { get; private set; }
    public Action<VesselInfoPopupCardPrefabController> onItemClickedEvent;

    private bool initialized = false;

    /// <summary>
    /// The initialized flag makes the gameObject.Inject call run once per cell, even though
    /// recycled cells get SetData many times.
    /// </summary>
    private void Initialize()
    {
        if(!initialized)
        {
            initialized = true;
            gameObject.Inject();
        }
    }

	public void SetData(ICharacter itemData)
	{
		Initialize();
		CardItemData = itemData;
        cardController.UpdateCharacter(CardItemData, false);
	}

    public void OnCardClicked()
    {
        // With no handler assigned, a click does nothing.
        if(onItemClickedEvent != null)
        {
            onItemClickedEvent(this);
        }
    }
}

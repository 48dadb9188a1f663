/*
 * Dropdown cell for DeckSize values: Init casts the base's Content to DeckSize, keeps it in
 * castedObject and shows its string on the label, and GetStringRepresentation returns that same
 * string.
 */
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;

public class DeckSizeCell : BaseDropDownCell<DeckSize> {
	[SerializeField]
	private Text Label;
	[SerializeField]
	private DeckSizeSpriteController sprite;

	public DeckSize castedObject { get; private set;}

	public override void Init(int index, object content, System.Action<object> onSelected)
	{
		base.Init(index, content, onSelected);

		sprite.Inject();
		// The cast throws if Content is not a DeckSize, and GetStringRepresentation reads
		// castedObject, so it only works after Init.
		castedObject = (DeckSize)Content;
		Label.text = castedObject.stringRepresentation;
	}

	public override string GetStringRepresentation()
	{
		return castedObject.stringRepresentation;
	}
}

/*
 * Holds a reference to the deck sacrifice view; Init takes character profile stats, and its body
 * is empty.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class DeckSacrificeController : MonoBehaviour
    {
        #region MonoBehaviour
        [SerializeField] DeckSacrificeView deckSacrificeView;


        #endregion

        public void Init(ICharacterProfileStats stats)
        {
        }
    }
}

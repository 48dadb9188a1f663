/*
 * Writes a given title string into a Text assigned in the inspector; it is the only value this
 * view sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.News
{
    public class NewsPopupView : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField]
        private Text titleText;

        #endregion

        #region Public Methods

        public void SetUIValues(string title)
        {
            titleText.text = title;
        }

        #endregion
    }
}

/*
 * Sample scene script that forwards UI actions to LocalizationManager and redraws the localized
 * text and a status line after each one.
 */
using UnityEngine.UI;
using BridaFen.BridaFenLocalization.Sample;

using UnityEngine;

namespace BridaFen.BridaFenLocalization.Sample
{
    public class LocalizationSceneController : MonoBehaviour {
        [SerializeField] private Text _text;
        [SerializeField] private Text _infoText;

        /// <summary>
        /// True after SwitchData, which changes the source table without reloading, until a
        /// language switch or refresh reloads it.
        /// </summary>
        private bool _needToRefresh = false;

        private void Start () {
            LocalizationManager.Instantiate();
            RefreshTexts();
        }

        public LocalizationSceneController() {

        }

        public void SwitchLanguages() {
            LocalizationManager.instance.SwitchLanguages();
            _needToRefresh = false;
            RefreshTexts();
        }

        public void SwitchData() {
            LocalizationManager.instance.SwitchData();
            // _text still shows the previous table's string at this point, which the status line
            // reports.
            _needToRefresh = true;
            RefreshTexts();
        }
        public void RefreshData() {
            LocalizationManager.instance.RefreshData();
            _needToRefresh = false;
            RefreshTexts();
        }

        private void RefreshTexts(){
            _infoText.text = LocalizationManager.instance.GetInfo() + "\n" + (_needToRefresh? "Need To Refresh Data" : "Data Up to date");
            _text.text = LocalizationManager.instance.GetStringForKey("_key1");
        }
  }
}

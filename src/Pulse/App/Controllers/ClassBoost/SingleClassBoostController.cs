/*
 * Shows one class boost as a header with the boost count and class, up to two per-stat rows, and a
 * separate all-stats row. Initialize resets the all-stats flag, then fills the first two
 * ClassBoosts entries in order through UpdateClassBoostStats. When an entry's key is the all-stats
 * constant, that entry sets the flag, fills the all-stats row, and hides its own row and every
 * later row. Each fraction value is shown as a floored whole percentage.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.ClassBoost;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using UnityEngine;
using System.Collections.Generic;

namespace BridaFen.Pulse.App.Controllers.ClassBoost {

    public class SingleClassBoostController : MonoBehaviour
    {
        [SerializeField]
        public SingleClassBoostView classBoostView;

        [SerializeField]
        public ClassBoostItemStatView allClassBoostStat;

        [SerializeField]
        public ClassBoostItemStatView classBoostStat1;

        [SerializeField]
        public ClassBoostItemStatView classBoostStat2;
        
        private bool allStatsBoosted = false;

        public void Initialize(ClassBoostItem classBoostItem)
        {
            allStatsBoosted = false;
            int classBoostCount = classBoostItem.ClassBoosts.Count;
            // BoostClass is cast straight to the enum, so a number with no named member turns into
            // its digits as text and still passes the non-empty check below.
            CharacterConstants.CardClass cardClass = (CharacterConstants.CardClass)classBoostItem.BoostClass;
            string cardClassStr = cardClass.ToString();
            // The header is left unchanged when the class is None.
            if(!string.IsNullOrEmpty(cardClassStr) && cardClass != CharacterConstants.CardClass.None) {              
                classBoostView.UpdateView(classBoostCount, cardClassStr);
            }

            if(classBoostStat1 != null) {
                // Rows past the number of entries are hidden. With no entries, both rows are
                // hidden and the all-stats row stays off.
                if(classBoostCount > 0) {
                    UpdateClassBoostStats(classBoostItem.ClassBoosts[0], classBoostStat1);
                } else {
                    classBoostStat1.EnableView(false);
                }
            }

            if(classBoostStat2 != null) {
                if(classBoostCount > 1) {
                    UpdateClassBoostStats(classBoostItem.ClassBoosts[1], classBoostStat2);
                } else {
                    classBoostStat2.EnableView(false);
                }
            }

            if(allClassBoostStat != null) {
                // This row is shown only if one of the first two entries used the all-stats key;
                // entries beyond index 1 are never read.
                allClassBoostStat.EnableView(allStatsBoosted);
            }
        }

        // Enabled means the class stat details ui is available
        // gameObject.SetActive stops the coroutines, so we use a custom method to keep the coroutines working
        public void EnableView(bool enabled)
        {
            classBoostView.EnableView(enabled);
        }

        private void UpdateClassBoostStats(KeyValuePair<string, double> classBoostPair, ClassBoostItemStatView classBoostItemStatView) {
            // Once all-stats has been seen, later entries are skipped and their views are
            // hidden.
            if(allStatsBoosted) {
                classBoostItemStatView.EnableView(false);
                return;
            }

            string classStat = classBoostPair.Key;
            KeyValuePair<string, int> percentagePair = GetPercentagePair(classBoostPair);
            if(classStat == ClassBoostConstants.AllStatsBoosted) {
                // Don not show other boosted stats cause there is a special case for all stats
                allStatsBoosted = true;
                allClassBoostStat.UpdateView(percentagePair);
            } else {
                classBoostItemStatView.UpdateView(percentagePair);
            }

            // The row is hidden when this entry is the all-stats one, because its value went to
            // the all-stats row instead.
            classBoostItemStatView.EnableView(!allStatsBoosted);
        }

        private KeyValuePair<string, int> GetPercentagePair(KeyValuePair<string, double> decimalKey)
        {
            // For example, 0.255 gives 25.5, which floors to 25. A negative fraction floors toward
            // negative infinity, so -0.125 gives -12.5, which floors to -13.
            int percentage = Mathf.FloorToInt(100 * (float)decimalKey.Value);
            return new KeyValuePair<string, int>(decimalKey.Key, percentage);
        }
    }
}

/*
 * Shows rarity as a row of points in a ranking view. It enables a number of points and lights some
 * of them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class RarityView : MonoBehaviour
    {
        [SerializeField]
        private RankingView rankingView = null;

        public void Init(int rarity, int numberOfEvos)
        {
            UpdateView(rarity, numberOfEvos);
        }

        /// <summary>
        /// The enabled and lit point counts are equal, so every visible point is lit.
        /// </summary>
        public void UpdateView(int rarity)
        {
            rankingView.EnablePoints(rarity);
            rankingView.TurnOnPoints(rarity);
        }

        public void UpdateView(int rarity, int numberOfEvos)
        {
            //disable based on max evolutions + rarity, lights up rarity
            rankingView.EnablePoints(numberOfEvos + rarity);
            // For example, rarity 3 with 2 evolutions enables 5 points and lights the first 3.
            rankingView.TurnOnPoints(rarity);
        }
    }
}

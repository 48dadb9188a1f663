/*
 * Sets each slider to the matching entry of a value list, using the largest value as the shared
 * maximum so that the bars read as proportions of it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public class PercentageScaledBars : MonoBehaviour
    {
        [SerializeField]
        private List<Slider> bars;
        
        public void Init ( List<float> values)
        {
            if(bars!=null && values !=null && bars.Count != values.Count){
            }

            int count = 0;
            // For values [2, 5, 10] the maximum is 10, and the bars fill to 20%, 50% and 100%.
            // values must be non-empty, since First throws on an empty sequence, and must hold at
            // least one entry per bar.
            float maxValue =values.OrderByDescending(x => x).First();
            foreach (Slider bar in bars)
            {
                bar.maxValue = maxValue;
                bar.minValue = 0;
                bar.value = values[count];
                count++;
            }
        }
    }
}

/*
 * Shows one indicator per page, made from a prefab as children of this object, and keeps exactly
 * one switched on. Awake builds them from the serialized page count, setting NumPages rebuilds
 * them, and setting CurrentPage only switches the existing ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class PageIndicator : MonoBehaviour
    {
        [SerializeField]
        private GameObject indicatorPrefab;

        [SerializeField]
        private int numPages;

        [SerializeField]
        private bool showSinglePage = true;

        private List<OnState> indicators = new List<OnState>();

        public int NumPages
        {
            set { numPages = value; CreateIndicators(); }
        }

        public int CurrentPage
        {
            set
            {
                // A value outside 0..numPages-1 turns every indicator off. The early return covers
                // the case where none were built, such as one page with showSinglePage off.
                for (int i = 0; i < numPages; i++)
                {
                    if (indicators.Count <= i)
                        return;
                    var indicator = indicators[i];
                    indicator.On = i == value;
                }
            }
        }

        private void Awake()
        {
            CreateIndicators();
        }

        private void CreateIndicators()
        {
            // Clearing first keeps repeated NumPages sets from piling up children. With
            // showSinglePage off, a count of 0 or 1 creates no indicators at all.
            ClearIndicators();
            if (!showSinglePage && numPages <= 1)
                return;
            for (int i = 0; i < numPages; i++)
            {
                var indicator = Instantiate(indicatorPrefab).GetComponent<OnState>();
                indicator.transform.SetParent(this.transform, false);
                indicator.On = i == 0;
                indicators.Add(indicator);
            }
        }

        private void ClearIndicators()
        {
            foreach (var indicator in indicators)
            {
                DestroyImmediate(indicator.gameObject);
            }

            indicators.Clear();
        }
    }
}

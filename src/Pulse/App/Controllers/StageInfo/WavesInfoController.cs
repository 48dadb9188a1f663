/*
 * Keeps one WaveInfoController per wave of a stage. The StageInfo setter asks the stage info
 * service for the wave count and resizes the child list through WaveCount, where the factory adds
 * controllers and surplus ones are destroyed. It then fills each controller with its 1-based wave
 * number and that wave's entries. Awake collects the children already in the hierarchy so they are
 * reused before the factory makes new ones.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Services;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.StageInfo
{
    public class WavesInfoController : MonoBehaviour
    {
        [Inject] private WaveInfoFactory waveInfoFactory;
        [Inject] private IStageInfoService _stageInfoService;

        private List<WaveInfoController> waveInfoCtrls = new List<WaveInfoController>();

        private void Awake()
        {
            waveInfoCtrls = GetComponentsInChildren<WaveInfoController>().ToList();
        }

        public IStageInfo StageInfo
        {
            set
            {
                var waveCount = _stageInfoService.GetWaveCount(value);
                // This resize must come before the loop, because the loop indexes waveInfoCtrls up
                // to waveCount - 1.
                WaveCount = waveCount;
                for (int waveNumber = 0; waveNumber < waveCount; waveNumber++)
                {
                    var waveInfoCtrl = waveInfoCtrls[waveNumber];
                    // Waves are requested and shown 1-based, so loop index 0 becomes wave 1.
                    var waveIndex = waveNumber + 1;
                    var waves = _stageInfoService.GetWave(value, waveIndex);
                    waveInfoCtrl.WaveNumber = waveIndex;
                    waveInfoCtrl.Waves = waves;
                }
            }
        }

        private int WaveCount
        {
            set
            {
                while (waveInfoCtrls.Count < value)
                {
                    var waveInfo = waveInfoFactory.Create();
                    // Passing false keeps the prefab's local position, rotation and scale under
                    // this parent instead of its world values.
                    waveInfo.transform.SetParent(this.transform, false);
                    waveInfoCtrls.Add(waveInfo);
                }

                // Shrinking trims from the end. Going from 5 controllers to 3 destroys the last
                // two and keeps the first three in order.
                while (waveInfoCtrls.Count > value)
                {
                    var last = waveInfoCtrls.Last();
                    waveInfoCtrls.Remove(last);
                    // The controller leaves the list first, and DestroyImmediate removes its
                    // object at once rather than at the end of the frame.
                    DestroyImmediate(last.gameObject);
                }
            }
        }
    }
}

/*
 * Inspector-set record pairing a reward icon type with four view prefabs.
 */
using System;
using BridaFen.Pulse.App.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Installers.GachaModule
{
    [Serializable]
    public class Pools
    {
        /// <summary>
        /// SerializeField on public fields adds nothing; Unity already serializes public fields of
        /// a serializable class.
        /// </summary>
        [SerializeField]
        public InjectionConstants.RewardIconType rewardPrefabType;

        [SerializeField]
        public GameObject imageViewPool;
        [SerializeField]
        public GameObject cardViewPool;
        [SerializeField]
        public GameObject runeViewPool;
        [SerializeField]
        public GameObject essenceViewPool;
        
    }
}

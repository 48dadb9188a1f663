/*
 * Supplies the Adjust settings, the production-build flag and the Adjust token, from AppConfig.
 * The repository holds no state of its own, so every call reads AppConfig again.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Infrastructure.AdjustModule.Factories;
using BridaFen.Infrastructure.AdjustModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.AdjustPulse.Repositories {
    public class PulseAdjustRepository : IAdjustRepository {
        public PulseAdjustRepository() {
        }

        public bool GetIsProductionBuild() {
            return AppConfig.IsProduction;
        }

        public string GetAdjustToken() {
            return AppConfig.AdjustToken;
        }
    }

}

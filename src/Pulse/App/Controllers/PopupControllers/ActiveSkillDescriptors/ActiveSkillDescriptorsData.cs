/*
 * Carries the active skill descriptors handed to a popup.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors {
    public class ActiveSkillDescriptorsData {

        public IActiveSkillDescriptors[] skillDescriptors;
    }
}

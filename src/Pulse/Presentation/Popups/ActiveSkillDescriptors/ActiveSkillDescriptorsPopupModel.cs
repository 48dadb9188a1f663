namespace BridaFen.Pulse.Presentation.Popups.ActiveSkillDescriptors
{
    using Domain.Models;
    using MVP.Common;

    /// <summary>
    /// Model for the ActiveSkillDescriptorsPopup.
    /// </summary>
    public class ActiveSkillDescriptorsPopupModel : BasePopupModel<ActiveSkillDescriptorsPopupRequestData>
    {
    }

    /// <summary>
    /// スキル説明のための要求データ
    /// </summary>
    public class ActiveSkillDescriptorsPopupRequestData
    {
        /// <summary>
        /// The skill descriptors.
        /// </summary>
        public IActiveSkillDescriptors[] skillDescriptors;

        public ActiveSkillDescriptorsPopupRequestData(IActiveSkillDescriptors[] skillDescriptors)
        {
            // The array is stored by reference, so later changes by the caller show through.
            this.skillDescriptors = skillDescriptors;
        }
    }
}

/*
 * Contract for one tutorial sequence entry ordered by SeqOrder and StepOrder, with a required
 * flag, a step id, and scene and popup names and models.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ITutorialSequence : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        int SeqOrder { get; set; }
        bool IsRequired { get; set; }
        long TutorialStepId { get; set; }
        int StepOrder { get; set; }
        string SceneAt { get; set; }
        string SceneModel { get; set; }
        string PopupAt { get; set; }
        string PopupModel { get; set; }

        /// <summary>
        /// Get-only navigation: this entry's step, the full sequence and all steps.
        /// </summary>
        ITutorialStep Step { get; }
        List<ITutorialSequence> FullSequence { get; }
        List<ITutorialStep> AllSteps { get; }
    }
}

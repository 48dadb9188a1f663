/*
 * Tutorial condition row holding a group id, an int Type with a get-only TutorialConditionType
 * view, and a string Param.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ITutorialCondition : IDataModel, IMasterDataModel
    {
        long GroupId { get; set; }
        int Type { get; set; }
        string Param { get; set; }
        TutorialConditionType TypeEnum { get; }
    }
}

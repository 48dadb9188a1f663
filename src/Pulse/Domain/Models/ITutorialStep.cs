/*
 * Tutorial step with condition and action group ids, begin and end analytics strings, and get-only
 * resolved condition and action lists.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ITutorialStep: IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long ConditionGroup { get; set; }
        long ActionGroup { get; set; }
        string BegAnalytics { get; set; }
        string EndAnalytics { get; set; }
        List<ITutorialCondition> Conditions { get; }
        List<ITutorialAction> Actions { get; }
    }
}

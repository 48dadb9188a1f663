/*
 * Tutorial action row within a group, ordered by Order, with an int Type and its typed enum, a
 * string Param, and an index-based generic accessor constrained to IConvertible.
 */
using System;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ITutorialAction : IDataModel, IMasterDataModel
    {
        long GroupId { get; set; }
        int Order { get; set; }
        int Type { get; set; }
        string Param { get; set; }
        T GetParamWithIndex<T>(int index) where T : IConvertible;

        TutorialActionType TypeEnum { get; }
    }
}

/*
 * Contract for a research node placed by tree, row and column, with prerequisite ids, a name and
 * description and their keys, and an effect type and long parameter. It also holds an input type
 * and amount, a double duration and an icon image.
 */
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IResearch : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long Tree { get; set; }
        int Row { get; set; }
        int Col { get; set; }
        List<long> Requires { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string Desc { get; set; }
        string DescLK { get; set; }
        int EffectType { get; set; }
        /// <summary>
        /// Get-only typed ResearchConstants.EffectType view of the int EffectType above.
        /// </summary>
        ResearchConstants.EffectType EffectTypeEnum { get; }
        long EffectParam { get; set; }
        int InputType { get; set; }
        int Input { get; set; }
        double Duration { get; set; }
        string IconImage { get; set; }
    }
}

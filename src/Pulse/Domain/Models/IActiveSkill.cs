/*
 * Describes an active skill record. Because it extends IMasterDataModel, it can be fetched through
 * the master-data getters of IDataModelService. Up to three primitive skills are referenced by
 * settable long fields. Each has a read-only model property and a coefficient method that takes
 * the character using the skill. The SkillStrategy and TriggerType ints have read-only enum views.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IActiveSkill : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    string Name { get; set; }
    string NameLK { get; set; }
    string Desc { get; set; }
    string DescLK { get; set; }
    bool HasDescriptors { get; }
    IActiveSkillDescriptors[] SkillDescriptorModels { get; }
    long PrimitiveSkill1 { get; set; }
    long PrimitiveSkill2 { get; set; }
    long PrimitiveSkill3 { get; set; }
    int NumTriggers { get; set; }
    long CutInId { get; set; }
    int SkillStrategy { get; set; }
    int TriggerType { get; set; }
    List<string> SkillDescriptors { get; set; }

    IPrimitiveSkill PrimitiveSkill1Model { get; }
    IPrimitiveSkill PrimitiveSkill2Model { get; } 
    IPrimitiveSkill PrimitiveSkill3Model { get; } 
    CharacterConstants.SkillStrategy SkillStrategyEnum { get; }
    CharacterConstants.TriggerType TriggerTypeEnum { get; }
    bool IsBlitz { get; }
    double GetPrimitiveSkill1BaseCoefficient (ICharacter character);
    double GetPrimitiveSkill2BaseCoefficient (ICharacter character);
    double GetPrimitiveSkill3BaseCoefficient (ICharacter character);
    string LocalizedName { get; }
    string LocalizedDescriptionRaw { get; }
    string GetLocalizedDescriptionWithBaseLevelAndCharacter (ICharacter character);
    /// <summary>
    /// Unlike the base-level variant, the caller supplies the level here; both variants also need
    /// the character.
    /// </summary>
    string GetLocalizedDescriptionWithLevelAndCharacter (long level, ICharacter character);
  }
}

/*
 * Describes a skill descriptor entry keyed by a string Id, not a long, with settable text keys and
 * read-only localized text.
 */
using UnityEngine.UI;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IActiveSkillDescriptors : IDataModel, ILocalizedDataModel, IMasterDataModel {
    string Id { get; set; }
    string TitleLK { get; set; }
    string DescriptionLK { get; set; }
    string LocalizedTitle { get; }
    string LocalizedDescription { get; }
  }
}

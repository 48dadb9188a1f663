/*
 * Describes one cut-in entry with its own Id, a separate CutinId and an Order, plus a template, a
 * background image, a character and text. NumChoices sits beside three choice texts, but only the
 * first two choices have outcome id lists.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.DialogModule.Services;
namespace BridaFen.Pulse.Domain.Models {
  public interface ICutin : IDataModel, IMasterDataModel {
    long Id { get; set; }
    long CutinId { get; set; }
    int Order { get; set; }
    string TemplateType { get; set; }
    string CutinBgImageId { get; set; }
    long CharId { get; set; }
    string Text { get; set; }
    string TextLK { get; set; }
    int NumChoices { get; set; }
    string ChoiceText1 { get; set; }
    string ChoiceText1LK { get; set; }
    List<long> OutcomeId1 { get; set; }
    string ChoiceText2 { get; set; }
    string ChoiceText2LK { get; set; }
    List<long> OutcomeId2 { get; set; }
    string ChoiceText3 { get; set; }
    string ChoiceText3LK { get; set; }
  }
}

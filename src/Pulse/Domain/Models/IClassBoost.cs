/*
 * Describes a class boost for a game type and arena world with a StartAt/EndAt pair. Each of the
 * two boosts stores a class number, a list of stat strings and a list of double magnitudes. The
 * same boosts are also offered as the read-only FirstBoost and SecondBoost items.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IClassBoost : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int GameType { get; set; }
    long ArenaworldId { get; set; }
    int StartAt { get; set; }
    int EndAt { get; set; }
    bool IsActive { get; }
    int BoostClass1 { get; set; }
    List<string> BoostStat1 { get; set; }
    List<double> BoostMag1 { get; set; }
    int BoostClass2 { get; set; }
    List<string> BoostStat2 { get; set; }
    List<double> BoostMag2 { get; set; }
    ClassBoostItem FirstBoost { get; }
    ClassBoostItem SecondBoost { get; }
  }
}

/*
 * Describes a chat announcement with title and message text, a destination, a StartAt/EndAt pair
 * stored as ints, gacha and region ids and an IsLocalTime flag.
 */
using System;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IChatAnnouncement : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int Type { get; set; }
    string Title { get; set; }
    string TitleLK { get; set; }
    string Message { get; set; }
    string MessageLK { get; set; }
    string Destination { get; set; }
    int StartAt { get; set; }
    int EndAt { get; set; }
    long GachaId { get; set; }
    long RegionId { get; set; }
    bool IsLocalTime { get; set; }
  }
}

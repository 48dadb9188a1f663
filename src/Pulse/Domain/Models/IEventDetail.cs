/*
 * Describes an event banner entry placed in an event group by EventGroupId and OrderInGroup. The
 * settable BannerSize string sits beside a read-only IsLarge flag. The title and sub-text keys
 * have read-only string counterparts.
 */
using UnityEngine;

using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.EventModule.Constants;

namespace BridaFen.Pulse.Domain.Models {
  public interface IEventDetail : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; set; }
    string BannerSize { get; set; }
    long EventGroupId { get; set; }
    int OrderInGroup { get; set; }
    string BannerTitleLK { get; set; }
    string BannerSubTextLK { get; set; }
    bool ShowTimer { get; set; }
    bool IsLarge { get; }
    string BannerTitle { get; }
    string BannerSubText { get; }
  }
}

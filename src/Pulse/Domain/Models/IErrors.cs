/*
 * Describes an error record that mixes display text (Title, Body and names) with response details:
 * Severity, Reason, client version and platform, store urls, an int ErrorCode and an
 * HttpStatusCode. Action is an int with a read-only ErrorConstants.ErrorAction view.
 */
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using System.Net;

namespace BridaFen.Pulse.Domain.Models {
  public interface IErrors : IDataModel, ILocalizedDataModel, IMasterDataModel {
    string Title { get; set; }
    string Body { get; set; }
    string NameLK { get; set; }
    int Action { get; set; }
    string LocalizedName { get; }
    ErrorConstants.ErrorAction ActionEnum { get; }
    bool Success { get; set; }
    string Name { get; set; }
    string Severity { get; set; }
    string Message { get; set; }
    string Reason { get; set; }
    string ClientVersion { get; set; }
    string ClientPlatform { get; set; }
    string AndroidAppstoreUrl { get; set; }
    string iOSAppstoreUrl { get; set; }
    int ErrorCode { get; set; }
    HttpStatusCode StatusCode { get; set; }
  }
}

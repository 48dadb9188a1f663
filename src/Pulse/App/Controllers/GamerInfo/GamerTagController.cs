/*
 * Shows a gamer tag. When userGamerTag is on, it fills in the current gamer's tag right after
 * injection; with no current gamer nothing is set. Setting Gamer writes that gamer's tag into the
 * inherited Value, so the text can show any other gamer.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerInfo
{
  public class GamerTagController : ExtendedTextController
  {
    [Inject]
    private IGamerService _gamerService;

    [SerializeField]
    private bool userGamerTag = true;

    public IGamer Gamer
    {
      set
      {
        Value = value.GamerTag;
      }
    }

    [PostInject]
    private void Init()
    {
      if (userGamerTag)
      {
        var gamer = _gamerService.GetCurrentGamer();
        if (gamer != null)
        {
          Gamer = gamer;
        }
      }
    }
  }
}

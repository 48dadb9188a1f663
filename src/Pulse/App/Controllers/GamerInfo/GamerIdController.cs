/*
 * Shows the current gamer's id through the inherited number text as soon as injection completes.
 * With no current gamer the text is left unchanged. Setting GamerId writes through LongValue.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerInfo
{
  public class GamerIdController : Common.NumberTextController
  {
    [Inject]
    private IGamerService _gamerService;

    public long GamerId
    {
      set
      {
        LongValue = value;
      }
    }

    [PostInject]
    private void Init()
    {
      IGamer currentGamer = _gamerService.GetCurrentGamer();
      if (currentGamer != null)
      {
        GamerId = currentGamer.Id;
      }
    }
  }
}

/*
 * Persists a toggle's state in local storage: Awake reads the stored flag, defaulting to true when
 * absent, and every assignment to On updates the visual toggle and saves the value.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
  public class AutoBattleUseSpellsToggle : ToggleButton
  {
    [Inject]
    private ILocalStorageService _localStorageService;

    void Awake()
    {
      On = _localStorageService.GetBool(BattleConstants.AUTOPLAY_USE_SPELL_KEY, true);
    }

    public override bool On
    {
      get
      {
        return on;
      }
      set
      {
        on = value;
        stateToggle.On = on;
        _localStorageService.Save(BattleConstants.AUTOPLAY_USE_SPELL_KEY, value);
      }
    }
  }
}

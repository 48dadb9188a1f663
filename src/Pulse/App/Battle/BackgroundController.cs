/*
 * Loads a battle background through a prefab proxy as a coroutine, falling back to the background
 * returned for id 0 when the id is 0, the proxy is unassigned, or loading reports an error. The
 * loaded object is remembered so ClearBackground can destroy it.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
  public class BackgroundController : MonoBehaviour
  {
    [SerializeField]
    PrefabProxy backgroundProxy; // load background prefab from AB

    GameObject currentLoadedBattleBackground;

    public IEnumerator LoadBackgroundWithId(long backgroundId)
    {
      // Id 0 skips the proxy entirely; with no proxy the fallback below also does nothing, so no
      // background is tracked.
      if (backgroundId == 0 || backgroundProxy == null)
      {
        LoadDefaultBackground();
        yield break;
      }

      var battleBackgrounAssetBundleName = AssetPath.GetBattleBackgroundAssetName(backgroundId);
      var battleBackgroundFullId = AssetPath.GetBattleBackgroundFullId(backgroundId);

      backgroundProxy.ChangeAsset(battleBackgrounAssetBundleName, battleBackgroundFullId, string.Empty);
      // Waits for the proxy to finish loading so HasError and GetCurrentObject reflect the new
      // asset.
      yield return StartCoroutine(backgroundProxy.WaitForLoad());

      if (backgroundProxy.HasError)
      {
        LoadDefaultBackground();
        yield break;
      }

      currentLoadedBattleBackground = backgroundProxy.GetCurrentObject();
    }

    void LoadDefaultBackground()
    {
      var obj = BattleAnimationHelpers.GetBackgrounWithId(0);
      if (backgroundProxy != null)
      {
        if (obj != null)
        {
          obj.transform.SetParent(backgroundProxy.transform, false);
          obj.SetActive(true);
          currentLoadedBattleBackground = obj;
        }
      }
    }

    public void ClearBackground()
    {
      if (currentLoadedBattleBackground)
      {
        Destroy(currentLoadedBattleBackground);
      }
    }
  }
}

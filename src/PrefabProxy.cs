/*
 * Shows a prefab instance as a child of this object. The standin object is visible while nothing
 * is loaded, and errorStandin is shown when the load yields no object. ClearAsset destroys all
 * children, shows the standin again and broadcasts a cleared message. ProcessAsset parents the new
 * object and broadcasts loaded and instantiated messages around that step.
 * ChangeAsset(PrefabProxy) can take over another proxy's existing children instead of loading
 * again.
 */
using UnityEngine;

public class PrefabProxy : BaseProxy<GameObject>
{
    public GameObject standin;
    public GameObject errorStandin;

    public bool resetRectTransform = true;

    public const string kOnPrefabInstantiated = "OnPrefabInstantiated";
    public const string kOnPrefabCleared = "OnPrefabCleared";
    public const string kOnPrefabLoaded = "OnPrefabLoaded";

    void Start()
    {
        if (errorStandin != null)
        {
            errorStandin.SetActive(false);
        }
    }

    public void ChangeAsset(PrefabProxy other)
    {
        // Unity's null check is true once this component is destroyed, so the call does nothing
        // then.
        if (this == null)
        {
            return;
        }

        // Use instance already in scene
        if (other != null && other.transform.childCount > 0)
        {
            // Clear runs first so this proxy's own children are destroyed before the other proxy's
            // children are moved in.
            Clear();

            // error && standin
            if (standin != null)
            {
                standin.SetActive(false);
            }

            // children
            while (other.transform.childCount > 0)
            {
                // Index 0 is read on every pass, and the loop ends only when other has no children
                // left, so each pass must move that child out of other.
                var child = other.transform.GetChild(0);
                transform.MakeChild(child);
            }

            // load/error properties
            assetBundleName = other.assetBundleName;
            assetName = other.assetName;

            // kill the real proxy, this is now a scene instance
            other.assetBundleName = string.Empty;

            // Nothing is loaded in this branch, so loadCompleted is set directly to release
            // anything waiting in WaitForLoad.
            loadCompleted = true;
        }

        // Or load from web via AssetBundleManager
        else if (other != null)
        {
            // This path always loads the whole asset, never a sub-asset.
            ChangeAsset(other.assetBundleName, other.assetName, string.Empty);
        }
    }
    protected override void ClearAsset()
    {
        Transform childTransform = this.transform;
        // i is never incremented: detaching a child lowers childCount, so index 0 is always the
        // next child. Destroy is deferred, so the detach is what lets the loop end.
        for (int i = 0; i < childTransform.childCount; )
        {
            Transform child = childTransform.GetChild(i);
            child.SetParent(null);
			GameObject.Destroy(child.gameObject);
        }

        if (standin != null)
        {
            standin.SetActive(true);
        }

        if (errorStandin != null)
        {
            errorStandin.SetActive(false);
        }

        // BroadcastMessage reaches this object and its remaining descendants, and
        // DontRequireReceiver keeps it from failing when none of them handles the message.
        this.BroadcastMessage(kOnPrefabCleared, SendMessageOptions.DontRequireReceiver);
    }

    protected override void ProcessAsset(UnityEngine.Object asset, bool wasImmediate)
    {
        if (this == null)
        {
            return;
        }

        if (standin != null)
        {
            standin.SetActive(false);
        }
        // A null asset shows the error standin and returns without any loaded or instantiated
        // broadcast.
        if (asset == null)
        {
            if (errorStandin != null)
            {
                errorStandin.SetActive(true);
            }
            return;
        }
        var target = asset as GameObject;
        // The object is not yet a child when this is sent, so it is not among the receivers of
        // kOnPrefabLoaded.
        this.BroadcastMessage(kOnPrefabLoaded, target, SendMessageOptions.DontRequireReceiver);

        // UI objects are parented through their RectTransform. With resetRectTransform, scale is
        // set to 1, position to 0 and both offsets to 0, so the rect edges sit on its anchors.
        var prefabUIRectTransform = target.GetComponent<RectTransform>();

        if (prefabUIRectTransform != null)
        {
            prefabUIRectTransform.SetParent(this.transform);
            if (resetRectTransform)
            {
                prefabUIRectTransform.localScale = Vector3.one;
                prefabUIRectTransform.localPosition = Vector3.zero;
                prefabUIRectTransform.offsetMax = prefabUIRectTransform.offsetMin = Vector2.zero;
            }
        }
        else
        {
            this.transform.MakeChild(target.transform);
            target.transform.localPosition = Vector3.zero;
        }
        // Sent after parenting, so the new child also receives kOnPrefabInstantiated.
        this.BroadcastMessage(kOnPrefabInstantiated, SendMessageOptions.DontRequireReceiver);
    }
}

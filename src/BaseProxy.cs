/*
 * Loads one asset from an asset bundle through the AssetBundleManager singleton and hands the
 * result to a subclass. ChangeAsset clears the old asset, stores the new names and starts an
 * instantiate operation; OnProgress writes the progress to an optional text and OnFinish receives
 * the object or an exception. On success, OnFinish stores the object, calls ProcessAsset and then
 * sets loadCompleted; on failure, it records the error instead. Clear cancels any pending
 * operation and resets state, and OnDestroy calls it.
 */
using BridaFen.ABLib;
using BridaFen.Infrastructure.AssetBundles;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;

public abstract class BaseProxy<T> : MonoBehaviour where T : class
{
    private ICancelableOperation currentOperation;
    private UnityEngine.Object currentObject;

    [SerializeField] private Text progressText;
    [SerializeField] protected bool loadImmediate;

    public Exception ExceptionError { get; protected set; }
    public bool HasError { get { return ExceptionError != null; } }
    
    protected string assetBundleName;
    protected string assetName;
    protected string subAssetName;
    protected bool loadCompleted;

    AssetBundlePriorityType priority = AssetBundlePriorityType.High;

    protected abstract void ClearAsset(); // called to clear the current asset (empty string)
    protected abstract void ProcessAsset(UnityEngine.Object asset, bool wasImmediate); // passes in the asset loaded or null

    public virtual void ChangeAsset(AssetBundleLoadInfo assetBundleInfo)
    {
        ChangeAsset(assetBundleInfo.AssetBundleName, assetBundleInfo.AssetName, assetBundleInfo.AssetSubName);
    }

    public virtual void ChangeAsset(string assetBundleName, string assetName, string subAssetName = "")
    {
        // Only the bundle and asset names are compared, so a repeat request for the same pair
        // returns here and leaves the current load or object in place.
        if (this.assetBundleName == assetBundleName && this.assetName == assetName)
        {
            return;
        }
      
        // Clear runs before the new names are stored, because it resets the names to empty and
        // cancels the previous operation.
        Clear();

        this.assetBundleName = assetBundleName;
        this.assetName = assetName;
        this.subAssetName = subAssetName;
        loadCompleted = false;
       
        var assetDescriptor = new AssetDescriptor(assetBundleName, assetName, subAssetName);
        // A null or empty sub-asset name instantiates the whole asset; any other value loads that
        // named sub-asset.
        if (string.IsNullOrEmpty(subAssetName))
        {
            currentOperation = Singleton<AssetBundleManager>.instance.InstantiateAsset<UnityEngine.Object>(assetDescriptor, false, priority, OnProgress, OnFinish, Vector3.one, Quaternion.identity);
        }
        else
        {
            currentOperation = Singleton<AssetBundleManager>.instance.InstantiateSubAsset<UnityEngine.Object>(assetDescriptor, false, priority, OnProgress, OnFinish, Vector3.one, Quaternion.identity);
        }
    }

    void OnProgress(float progress)
    {
        if (progressText != null)
        {
            // The "P" format renders a fraction as a percentage in the current culture, so 0.5
            // shows as about 50.00 %.
            progressText.text = progress.ToString("P");
        }
    }

    /// <summary>
    /// Yields one frame per pass until OnFinish sets loadCompleted. It is set on both success and
    /// error, so callers should check HasError afterwards; Clear resets it to false, so a waiter
    /// then waits for the next load.
    /// </summary>
    public IEnumerator WaitForLoad()
    {
        while (!loadCompleted)
        {
            yield return 0;
        }
    }

    protected void OnFinish(Exception e, UnityEngine.Object instantiatedObject)
    {
        //**Note: instantiatedObject can be null when we call Singleton<AssetBundleManager>.instance.InstantiateAsset
        if (e != null)
        {
            loadCompleted = true;
            ExceptionError = e;
            return;
        }
        currentObject = instantiatedObject;
        // ProcessAsset runs before loadCompleted is set, so WaitForLoad only resumes after the
        // subclass has handled the object.
        ProcessAsset(currentObject, loadImmediate);
        loadCompleted = true;
        currentOperation = null;
    }

    public void Clear()
    {
        ClearAsset();
        assetBundleName = string.Empty;
        assetName = string.Empty;
        loadCompleted = false;
        if (currentOperation != null)
        {
            currentOperation.Cancel();
        }
        currentOperation = null;
        ExceptionError = null;
    }

    public T GetCurrentObject()
    {
        // Returns null when nothing is loaded or when the object is not a T.
        return currentObject as T;
    }

    private void OnDestroy()
    {
        // Cancels any operation still in flight so its callbacks do not reach a destroyed
        // component.
        Clear();
    }
}

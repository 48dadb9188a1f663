/*
 * Turns the loaded asset into a template. ProcessAsset stores the asset as Template and sets
 * isLoaded, then either calls OnLoad at once or starts OnLoadCoroutine on the injected
 * CoroutineFactory. ClearAsset undoes this and stops those coroutines, and GetInstance clones the
 * template on demand.
 */
using BridaFen.Pulse.App.Factories;
using System;
using System.Collections;
using UnityEngine;
using Zenject;

public abstract class InstanceProxy<T> : BaseProxy<T> where T : class
{
    [Inject] protected CoroutineFactory _routineRunner;
    
    public bool IsLoaded
    {
        get { return isLoaded; }
    }

    public UnityEngine.Object Template { get; set; }

    Coroutine loadRoutine;
    protected bool isLoaded;

    protected virtual void OnLoad(T loadedObject) { }

    protected virtual IEnumerator OnLoadCoroutine(T loadedObject) { yield break; }

    /// <summary>
    /// Creates a new instance of the template.
    /// This is not yet tied to the correct asset bundle
    /// so it can be run on all platforms.
    /// </summary>
    /// <returns>The newly Instantiated template instance.</returns>
    public T GetInstance()
    {
        if (Template == null)
        {
            return null;
        }

        // The clone is cast with as, so the result is null if it is not a T.
        var result = UnityEngine.Object.Instantiate(Template) as T;
        return result;
    }

    protected override void ClearAsset()
    {
        this.Template = null;
        this.isLoaded = false;

        // Unity's overloaded equality makes this false once the component is destroyed, which
        // skips stopping coroutines on a dead object.
        if (this != null && this.gameObject != null)
        {
            this.StopAllCoroutines();
            if (loadRoutine != null)
            {
                // The load coroutine runs on _routineRunner rather than on this behaviour, so
                // StopAllCoroutines alone would not stop it.
                _routineRunner.StopCoroutine(loadRoutine);
            }
        }
    }

    protected override void ProcessAsset(UnityEngine.Object asset, bool wasImmediate) 
    {
        isLoaded = true;
        Template = asset;
        if (wasImmediate)
        {
            OnLoad(asset as T);
        }
        else
        {
            if (this != null)
            {
                // Without immediate loading, OnLoadCoroutine runs on the injected runner, and it
                // is skipped if this component has already been destroyed.
                loadRoutine = _routineRunner.StartCoroutine(OnLoadCoroutine(asset as T));
            }
        }
    }
}

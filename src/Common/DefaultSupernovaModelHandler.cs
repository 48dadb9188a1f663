/*
 * Keeps one model per registered type in a dictionary, wrapping it in a new container on every Set
 * so that a poller can spot a replacement by comparing container references. Models are read back
 * either by type or by the runtime class name of the stored instance. OnChange is a coroutine that
 * polls the entry for its type and calls the callback whenever a different container appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Common {
  public class DefaultSupernovaModelHandler : ISupernovaModelHandler {
    Dictionary<Type, ModelContainer> modelsByType = new Dictionary<Type, ModelContainer>();

    /// <summary>
    /// Registers a model.
    /// </summary>
    public void Set<T>(T model) where T : class {
      if (model == null) {
        throw new ArgumentNullException("model");
      }

      // A new container is made even when the same object is set again, so OnChange reports
      // re-registration as a change.
      modelsByType[typeof(T)] = new ModelContainer(model);
    }

    public void Set(object model, Type type) {
      if (model == null) {
        throw new ArgumentNullException("model");
      }

      modelsByType[type] = new ModelContainer(model);
    }

    public T Get<T>() where T : class {
      ModelContainer container;
      if (modelsByType.TryGetValue(typeof(T), out container)) {
        return container.Model as T;
      }

      return null;
    }

    public object Get(string name, out Type type) {
      if (string.IsNullOrEmpty(name)) {
        throw new ArgumentNullException("name");
      }

      foreach (var kvp in modelsByType) {
        // Matches the stored instance's runtime class name, not the key, and returns the first hit
        // in dictionary order; the out type is the key it was registered under.
        if (kvp.Value.Model.GetType().Name == name) {
          type = kvp.Key;
          return kvp.Value.Model;
        }
      }

      // Not found yields null with typeof(object), never a null type.
      type = typeof(object);
      return null;
    }

    public IEnumerator OnChange<T>(float pollDelay, Action<T> onChange) where T : class {
      ModelContainer latestContainer = null;
      ModelContainer container;
      if (modelsByType.TryGetValue(typeof(T), out container)) {
        latestContainer = container;
      }

      // Runs until the caller stops the coroutine.
      while (true) {
        // A zero delay polls once per frame.
        if (pollDelay == 0) {
          yield return 0;
        }
        else {
          yield return new WaitForSeconds(pollDelay);
        }

        // The container present before the first wait is the baseline, so a model already set when
        // polling starts does not fire the callback.
        if (modelsByType.TryGetValue(typeof(T), out container) && container != latestContainer) {
          latestContainer = container;
          onChange(container.Model as T);
        }
      }
    }

    private class ModelContainer {
      public ModelContainer(object model) {
        Model = model;
      }

      public object Model {
        get;
        private set;
      }
    }
  }
}

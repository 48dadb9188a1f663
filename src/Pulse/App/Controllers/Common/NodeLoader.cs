/*
 * Places node instances under a root transform. If the root has no children, one node goes
 * directly under it; otherwise each existing child acts as a slot and gets its own node. Reset
 * clears and recreates the nodes, and GetNode creates them on first use. The generic subclass
 * builds nodes with an injected Zenject factory, falls back to the prefab when none is injected,
 * and its GetNode returns the NODE_TYPE component found under the slot.
 */
using UnityEngine;
using Zenject;


namespace BridaFen.Pulse.App.Controllers.Common
{
  public class NodeLoader<NODE_TYPE, FACTORY_TYPE> : NodeLoader where NODE_TYPE : MonoBehaviour where FACTORY_TYPE : GameObjectFactory<NODE_TYPE>
  {
    [Inject]
    private FACTORY_TYPE nodeFactory;

    /// <summary>
    /// Runs once injection has finished, so the factory field is already set when the nodes are
    /// built.
    /// </summary>
    [PostInject]
    protected virtual void Init()
    {
      Reset();
    }

    protected override void CreateNodes()
    {
      if (nodeFactory == null)
      {
        base.CreateNodes();
        return;
      }

      // Example: a root with three slot children yields three nodes, one per slot; an empty root
      // yields one node directly under it.
      singleNode = rootTransform.childCount == 0;

      if (singleNode)
      {
        PlaceNode(nodeFactory.Create(), rootTransform);
      }
      else
      {
        foreach (Transform nodeRoot in rootTransform)
        {
          PlaceNode(nodeFactory.Create(), nodeRoot);
        }
      }

      loaded = true;
    }

    private void PlaceNode(NODE_TYPE node, Transform parent)
    {
      node.transform.SetParent(parent, false);
      node.transform.localScale = startingScale;
      node.transform.localPosition = Vector3.zero;
    }

    public new NODE_TYPE GetNode(int idx = 0)
    {
      // In slot mode GetChild returns the slot, so the node is searched for beneath it, inactive
      // objects included, and the first match is returned.
      return base.GetNode(idx).GetComponentsInChildren<NODE_TYPE>(true)[0];
    }
  }

  [ExecuteInEditMode]
  public class NodeLoader : MonoBehaviour
  {
    [SerializeField]
    protected GameObject nodePrefab;

    [SerializeField]
    protected Transform rootTransform;

    [SerializeField]
    protected bool preload;

    protected bool loaded;
    protected bool singleNode;

    [SerializeField]
    protected Vector3 startingScale = Vector3.one;

    protected virtual void Awake()
    {
      if (rootTransform == null)
      {
        rootTransform = this.transform;
      }
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Brings the loaded state in line with the preload flag: builds nodes when the flag is on and
    /// none are loaded, and clears them when it is off.
    /// </summary>
    protected virtual void Preload()
    {
      if (preload && !loaded)
      {
        Reset();
      }
      else if (!preload && loaded)
      {
        ClearNodes();
      }
    }

    /// <summary>
    /// Clearing first matters: CreateNodes chooses single or slot mode from the root's child count,
    /// which would otherwise still include the old single node.
    /// </summary>
    protected virtual void Reset()
    {
      ClearNodes();
      CreateNodes();
    }

    /// <summary>
    /// Uses the mode recorded at creation. In single mode every child of the root is destroyed; in
    /// slot mode only the slots' contents are destroyed and the slots stay.
    /// </summary>
    protected virtual void ClearNodes()
    {
      if (singleNode)
      {
        foreach (Transform child in rootTransform)
        {
          // DestroyImmediate is used because this also runs in edit mode, where Unity does not
          // allow the deferred Destroy.
          DestroyImmediate(child.gameObject);
        }
      }
      else
      {
        foreach (Transform nodeRoot in rootTransform)
        {
          nodeRoot.DestroyChildrenImmediate();
        }
      }

      loaded = false;
    }

    protected virtual void CreateNodes()
    {
      if (nodePrefab == null)
      {
        return;
      }

      singleNode = rootTransform.childCount == 0;

      if (singleNode)
      {
        GameObject node = Instantiate(nodePrefab, Vector3.zero, Quaternion.identity) as GameObject;
        node.transform.SetParent(rootTransform, false);
        node.transform.localScale = startingScale;
        node.transform.localPosition = Vector3.zero;
      }
      else
      {
        foreach (Transform nodeRoot in rootTransform)
        {
          GameObject node = Instantiate(nodePrefab, Vector3.zero, Quaternion.identity) as GameObject;
          node.transform.SetParent(nodeRoot, false);
          node.transform.localScale = startingScale;
          node.transform.localPosition = Vector3.zero;
        }
      }

      loaded = true;
    }

    public virtual GameObject GetNode(int idx = 0)
    {
      if (!loaded)
      {
        Reset();
      }

      // Returns the root's child at idx: the node itself in single mode, or the slot that holds it
      // in slot mode.
      return rootTransform.GetChild(idx).gameObject;
    }
  }
}

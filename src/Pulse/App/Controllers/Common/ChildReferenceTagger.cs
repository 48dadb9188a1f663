/*
 * Gives named descendants reference tags derived from this object's own ReferenceTag. Two
 * name-keyed maps are kept. Plain children get a ReferenceTag whose Tag is this object's tag
 * followed by the stored suffix. Children that carry a Button get a ButtonReferenceTagger holding
 * the stored tag without a prefix, plus ParentName. Each Add call overwrites any earlier entry for
 * the same name and reapplies both maps at once. Names that are not found are skipped, so they
 * take effect on a later ActOnNewChildren pass.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [RequireComponent(typeof(ReferenceTag))]
  public class ChildReferenceTagger : BaseHandleChildChange
  {
    protected ReferenceTag referenceTag;
    protected Dictionary<string, string> childReferenceTags = new Dictionary<string, string>();
    protected Dictionary<string, string> specificButtonReferenceTags = new Dictionary<string, string>();

    public string ParentName;

    /// <summary>
    /// Looks the component up once and caches it; RequireComponent keeps one on this object.
    /// </summary>
    protected ReferenceTag ReferenceTag
    {
      get
      {
        if (referenceTag == null)
        {
          referenceTag = GetComponent<ReferenceTag>();
        }
        return referenceTag;
      }
    }

    public void AddChildReferenceTag(string childName, string childRefTag)
    {
      if (childReferenceTags.ContainsKey(childName))
      {
        childReferenceTags[childName] = childRefTag;
      }
      else
      {
        childReferenceTags.Add(childName, childRefTag);
      }

      ActOnNewChildren();
    }

    public void AddSpecificButtonReferenceTag(string childName, string childRefTag)
    {
      if (specificButtonReferenceTags.ContainsKey(childName))
      {
        specificButtonReferenceTags[childName] = childRefTag;
      }
      else
      {
        specificButtonReferenceTags.Add(childName, childRefTag);
      }

      ActOnNewChildren();
    }

    protected override void ActOnNewChildren()
    {
      // Each pass overwrites Tag, so running it repeatedly leaves the latest stored values on the
      // children.
      foreach (KeyValuePair<string, string> refTagPair in childReferenceTags)
      {
        Transform child = transform.FindChildRecursive(refTagPair.Key);

        if (child == null)
        {
          continue;
        }

        ReferenceTag childTag = child.gameObject.GetOrAddComponent<ReferenceTag>();
        childTag.Tag = ChildRefTag(refTagPair.Value);
      }

      foreach (KeyValuePair<string, string> refTagPair in specificButtonReferenceTags)
      {
        Transform child = transform.FindChildRecursive(refTagPair.Key);

        if (child == null)
        {
          continue;
        }

        // Children without a Button are skipped, so a name in this map tags nothing until that
        // child has a Button.
        Button childButton = child.GetComponent<Button>();
        if (childButton == null)
        {
          continue;
        }

        ButtonReferenceTagger childTag = child.gameObject.GetOrAddComponent<ButtonReferenceTagger>();
        childTag.Tag = refTagPair.Value;
        childTag.ParentName = ParentName;
      }
    }

    /// <summary>
    /// Example: with this object tagged "Shop" and a suffix "Buy", the child's tag becomes
    /// "ShopBuy".
    /// </summary>
    protected string ChildRefTag(string appendTag)
    {
      return String.Format("{0}{1}", ReferenceTag.Tag, appendTag);
    }
  }
}

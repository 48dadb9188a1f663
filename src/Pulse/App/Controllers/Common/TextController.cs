/*
 * Wraps an assignable Unity UI Text; the Text property reads and writes its string, so View must
 * be set first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class TextController
  {
    public virtual Text View
    {
      set;
      get;
    }

    public virtual string Text
    {
      get
      {
        return View.text;
      }
      set
      {
        View.text = value;
      }
    }
  }
}

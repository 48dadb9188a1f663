/*
 * Base class for tutorial action components. By default it reports no action type, returns an
 * empty parameter and ignores assignments to it, and has an action coroutine that ends at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public abstract class BaseTutorialActionController : MonoBehaviour
	{
		public virtual TutorialActionType Type {
			get { return TutorialActionType.None; }
		}

		public virtual string Param {
			get { return string.Empty; }
			set { }
		}

		public virtual IEnumerator PerformAction()
		{
			yield break;
		}
	}
}

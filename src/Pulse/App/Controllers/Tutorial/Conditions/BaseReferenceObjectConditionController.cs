/*
 * Base for tutorial conditions that are met when at least one object carries a given reference tag
 * and passes a predicate. Subclasses supply the tag and may narrow the default accept-all
 * predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public abstract class BaseReferenceObjectConditionController : BaseTutorialConditionController
	{
		protected abstract string referenceTag { get; }

		protected virtual Func<GameObject, bool> predicate => go => true;

		public override bool ConditionMet {
			get {
				List<GameObject> objs = ReferenceTag.FindAllObjects(referenceTag, predicate);
				GameObject obj = objs.FirstOrDefault();

				// This uses Unity's GameObject-to-bool conversion, which is false for null and for
				// destroyed objects, so an empty result list gives false.
				return obj;
			}
		}
	}
}

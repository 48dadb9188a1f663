/*
 * Destroys the scene object registered under a configured tag as a tutorial action, waiting for
 * that object to appear first if it does not exist yet. PerformAction looks the object up through
 * ReferenceTag. When it is absent, PerformAction registers HandleGameObjectCreation, which stores
 * the created object and unregisters itself. The coroutine checks target each frame until it is
 * set, then destroys it.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class DestroyGameObjectActionController : BaseTutorialActionController
	{
    	public string gameObjectTag;

		private GameObject target;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.DestroyGameObject; }
		}

		public override string Param
		{
			get { return gameObjectTag; }
			set { gameObjectTag = value; }
		}

		public override IEnumerator PerformAction()
		{
			// Find game object with tag
			target = ReferenceTag.FindObject(gameObjectTag);

			// If no obj then set up for creation
			if (target == null)
			{
				ReferenceTag.RegisterForCreation(gameObjectTag, HandleGameObjectCreation);
			}

			// Wait for object creation
			while(target == null)
			{
				yield return null;
			}

			// Destroy game object
			UnityEngine.Object.Destroy(target);
		}

		protected virtual void HandleGameObjectCreation(GameObject obj)
		{
			target = obj;

			ReferenceTag.UnregisterForCreation(gameObjectTag, HandleGameObjectCreation);
		}
	}
}

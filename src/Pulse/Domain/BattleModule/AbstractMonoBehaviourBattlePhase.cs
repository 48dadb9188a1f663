/*
 * Base for phases whose controller is a MonoBehaviour; their coroutines run on the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public abstract class AbstractMonoBehaviourBattlePhase<T> : AbstractBattlePhase<T> where T : MonoBehaviour
    {
        protected virtual void BlockInput(bool state)
        {

        }

        protected Coroutine StartCoroutine(IEnumerator coroutine)
        {
            var controller = Controller;
            return controller.StartCoroutine(coroutine);
        }

        protected IEnumerator PlaySequences(List<Func<IEnumerator>> list)
        {
			foreach(var sequence in list)
			{
				// Each factory is called only when its turn comes, so each sequence starts after
				// the previous one has finished.
				yield return StartCoroutine(sequence());
			}
		}
	}
}

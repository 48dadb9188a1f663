/*
 * Checks how a presentation-state controller chooses its state by key, showing and hiding game
 * objects, and how a compound state is entered as a coroutine.
 */
using System.Collections.Generic;
using BridaFen.PresentationStates.Controllers;
using BridaFen.PresentationStates.States;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class PresentationStatesTests
	{
		/// <summary>
		/// Builds a state whose only object is the panel, which is set active when the state is
		/// entered.
		/// </summary>
		static GameObjectActivePresentationState Showing(GameObject panel)
		{
			var state = new GameObject("state").AddComponent<GameObjectActivePresentationState>();
			state.GameObjects = new[] { panel };
			state.IsActive = new[] { true };
			return state;
		}

		[Fact]
		public void EnteringAStateShowsItsObjectsAndHidesThoseOfTheStateLeft()
		{
			var locked = new GameObject("locked");
			var open = new GameObject("open");
			var controller = new GameObject("controller").AddComponent<BasePresentationStateController>();
			controller.StateKeys = new[] { 1, 2 };
			controller.States = new BasePresentationState[] { Showing(locked), Showing(open) };
			var entered = new List<string>();
			controller.OnStateEntered = (key, previous) => entered.Add(previous + ">" + key);

			// Entering 2 a second time and entering the unknown key 3 change nothing: there is no
			// callback and the current key stays 2; the first entry reports 0 as the previous key,
			// and leaving 1 hides its panel.
			controller.EnterState(1);
			controller.EnterState(2);
			controller.EnterState(2);
			controller.EnterState(3);

			Assert.False(locked.activeSelf);
			Assert.True(open.activeSelf);
			Assert.Equal(2, controller.CurrentStateKey);
			Assert.Equal(new[] { "0>1", "1>2" }, entered);
		}

		[Fact]
		public void ACompoundStateEnteredAsARoutineEndsWhenAllItsPartsHaveEntered()
		{
			var badge = new GameObject("badge");
			var button = new GameObject("button");
			badge.SetActive(false);
			button.SetActive(false);
			var compound = new GameObject("compound").AddComponent<CompoundPresentationState>();
			compound.States = new BasePresentationState[] { Showing(badge), Showing(button) };
			var controller = new GameObject("controller").AddComponent<BasePresentationStateController>();
			controller.StateKeys = new[] { 7 };
			controller.States = new BasePresentationState[] { compound };
			bool done = false;

			// Then wraps the routine, so done turns true only after the controller's routine has
			// finished.
			controller.StartCoroutine(Then(controller.EnterStateRoutine(7), () => done = true));

			Assert.True(TestGame.RunUntil(() => done));
			Assert.True(badge.activeSelf && button.activeSelf);
			Assert.True(compound.StateIsActive);
		}

		static System.Collections.IEnumerator Then(System.Collections.IEnumerator routine, System.Action after)
		{
			// Unity runs a yielded IEnumerator to its end as a nested coroutine before this
			// routine continues.
			yield return routine;
			after();
		}
	}
}

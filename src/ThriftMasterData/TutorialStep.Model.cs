/*
 * Finds a step's conditions and actions by matching its group IDs.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class TutorialStep : ITutorialStep {
		public List<ITutorialCondition> Conditions
		{
			// Returns the matching conditions without sorting them.
			get { return DataModelService.GetListMasterDataModelWithPredicate<ITutorialCondition>(x => x.GroupId == ConditionGroup); }
		}

		/// <summary>
		/// The step's actions in their Order.
		/// </summary>
		public List<ITutorialAction> Actions
		{
			get {
				List<ITutorialAction> actions = DataModelService.GetListMasterDataModelWithPredicate<ITutorialAction>(x => x.GroupId == ActionGroup);
				// List.Sort is unstable, so actions with equal Order have no fixed relative order.
				actions.Sort((x, y) => x.Order.CompareTo(y.Order));
				return actions;
			}
		}
	}
}

/*
 * Resolves a sequence row's linked step and, through the rows sharing its Id, the whole ordered
 * sequence and its steps.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class TutorialSequence : ITutorialSequence {
		public ITutorialStep Step
		{
			get { return DataModelService.GetMasterDataModelEntryById<ITutorialStep>(TutorialStepId); }
		}

		/// <summary>
		/// Every row of this sequence (one per step), in StepOrder.
		/// </summary>
		public List<ITutorialSequence> FullSequence
		{
			get {
				List<ITutorialSequence> rows = DataModelService.GetListMasterDataModelWithPredicate<ITutorialSequence>(x => x.Id == Id);
				// List.Sort is unstable, so rows with equal StepOrder can come back in either
				// order.
				rows.Sort((x, y) => x.StepOrder.CompareTo(y.StepOrder));
				return rows;
			}
		}

		public List<ITutorialStep> AllSteps
		{
			get { return FullSequence.ConvertAll(x => x.Step); }
		}
	}
}

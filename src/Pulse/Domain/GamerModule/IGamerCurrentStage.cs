/*
 * The stage a gamer is currently playing, as server data: ids, state, wave, start time, EP,
 * difficulty, alternate mode, rounds, domination, captured ids, a queue of typed entries, event
 * records, modal and battle contexts, the deck, and units keyed by string.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerCurrentStage : IDataModel, IServerDataModel
	{
		long Id { get; set; }

		/// <summary>
		/// State is a raw int; IsActive, IsInBattle and IsInResult below are read-only flags.
		/// </summary>
		int State { get; set; }

		int Wave { get; set; }

		int StartAt { get; set; }

		int Ep { get; set; }

		int ContNum { get; set; }

		long Difficulty { get; set; }

		int AltModeId { get; set; }

		int Rounds { get; set; }

		int Domination { get; set; }

		int[] Captured { get; set; }

		IGamerCurrentStageQueue[] Queue { get; set; }

		int[] EventRecords { get; set; }

		IGamerCurrentStageContextModal ContextModal { get; set; }

		IGamerCurrentStageContextBattle ContextBattle { get; set; }

		IGamerStageDeck Deck { get; set; }

		Dictionary<string, IGamerStageCharacter> Units { get; set; }

		/// <summary>
		/// Read-only, and separate from the settable Id above.
		/// </summary>
		long StageId { get; }

		bool IsActive { get; }

		bool IsInBattle { get; }

		bool IsInResult { get; }

		IStage StageModel { get; }

		IRegion RegionModel { get; }
	}
}

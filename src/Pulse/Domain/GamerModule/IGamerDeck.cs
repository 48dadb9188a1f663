/*
 * A cloneable deck of characters stored as slots keyed by int index, with counts, a leader lookup,
 * and add, swap and remove operations that return a bool, plus a clear.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerDeck : ICloneable
	{
		Dictionary<int, IGamerDeckSlot> Slots { get; set; }
		List<long> Characters { get; }
		int DeckLength { get; }
		bool IsEmpty { get; }
		bool IsFull { get; }
		int EmptyCardsCount { get; }
		int NonEmptyCardsCount { get; }
		long GetLeaderId();
		/// <summary>
		/// atIndex defaults to -1 when omitted, while SwapCharacter requires an index.
		/// </summary>
		bool AddCharacter(long characterId, int atIndex = -1);
		bool SwapCharacter(long characterId, int atIndex);
		bool RemoveCharacter(long characterId);
		void ClearDeck();
		bool CharacterExistsAtIndex(int index);
		long GetCharacterAtIndex(int index);
		int GetCharacterIndex(long characterId);
		bool HasCharacter(long characterId);
		IGamerDeckSlot GetDeckSlotAtIndex(int index);
		int UsedSkillPoints { get; }
	}
}

/*
 * Tracks which serialized slot transforms hold which content id. Awake builds an index-to-SlotData
 * dictionary and fills the list of free indices. UseSlotByIndex and UseNextAvailableSlot claim
 * slots, and FreeSlotWithContent and ReturnAllSlots release them. A content id of -1 marks an
 * empty slot, and failed lookups throw UnassignedReferenceException.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Pulse.App.Battle;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
	public class SlotController : MonoBehaviour
	{
		/// <summary>
		/// Marks an empty slot; FreeSlotWithContent treats any slot holding this value as already
		/// free.
		/// </summary>
		const int INVALID_CONTENT_ID = -1;

		[Inject]
		IErrorReporterService _errorReporterService;
		
		#region Public Properties

		public Transform[] SlotTransforms => slots;

		#endregion Public Properties
		#region Core Methods

		/// <summary>
		/// The dictionary must exist before InitializeSlots, which indexes into it.
		/// </summary>
		protected virtual void Awake()
		{
			CreateSlotsDictionary();
			InitializeSlots();
		}

		#endregion Core Methods

		#region Private Methods

		void CreateSlotsDictionary()
		{
			var num = slots.Length;

			for(int i = 0; i < num; i++)
			{
				var slotData = new SlotData(i, INVALID_CONTENT_ID, slots[i]);
				slotsDictionary.Add(i, slotData);
			}
		}

		void InitializeSlots()
		{
			var num = slots.Length;

			for(int i = 0; i < num; i++)
			{
				availableSlots.Add(i);
				slotsDictionary[i].ContentId = INVALID_CONTENT_ID;
			}
		}

		public void ReturnAllSlots()
		{
			// Clearing first keeps indices unique, because InitializeSlots appends every index
			// again.
			availableSlots.Clear();
			InitializeSlots();
		}

		#endregion
		bool IsSlotAvailable(int slotIndex)
		{
			return availableSlots.Contains(slotIndex);
		}

		/// <summary>
		/// Throws through GetSlotByContent if no slot holds the id. The freed index goes to the end
		/// of the list: after filling slots 0, 1, 2 and freeing 1 then 0, the next claim takes 1.
		/// </summary>
		public void FreeSlotWithContent(int slotContent)
		{
			var slot = GetSlotByContent(slotContent);

			if(slot.ContentId != INVALID_CONTENT_ID)
			{
				slot.ContentId = INVALID_CONTENT_ID;
				availableSlots.Add(slot.Index);
			}
		}

		/// <summary>
		/// Returns the slot data stored at the given index.
		/// </summary>
		/// <returns>Slot data at that index</returns>
		public SlotData GetSlotByIndex(int slotIndex)
		{
			if(!slotsDictionary.ContainsKey(slotIndex))
			{
				throw new UnassignedReferenceException($"{this.gameObject.name}. There is no slot occupied with Index: {slotIndex}");
			}

			return slotsDictionary[slotIndex];
		}

		public SlotData GetSlotByContent(int slotContentId)
		{
			// If two slots hold the same content id, the first one enumerated is returned.
			var result = slotsDictionary.Values.FirstOrDefault(x => x.ContentId == slotContentId);

			if(result == null)
			{
				throw new UnassignedReferenceException($"There is no slot occupied with a content id: {slotContentId}");
			}

			return result;
		}

		public SlotData UseSlotByIndex(int slotIndex, int newContentId)
		{
			// Checking the free list, not just the dictionary, stops an occupied slot from being
			// overwritten; an out-of-range index also fails here because it is never in the list.
			if(!IsSlotAvailable(slotIndex))
			{
				throw new UnassignedReferenceException($"Slot not available: {slotIndex}");
			}

			var slot = GetSlotByIndex(slotIndex);
			slot.ContentId = newContentId;

			availableSlots.Remove(slotIndex);

			return slot;
		}

		public SlotData UseNextAvailableSlot(int newContentId)
		{
			var numAvailable = availableSlots.Count;

			if(numAvailable <= 0)
			{
				_errorReporterService.ReportMessage($"[SlotController] {this.gameObject.name}" + string.Format($"{this.gameObject.name}. UseNextAvalaibleSlot. Existing Slots Contents: {slotsDictionary.Values.Select(x => x.ContentId).PrintArray()}. Available Slot Indices: {availableSlots.PrintArray()}. Requested ContentId: {newContentId}"));
				throw new UnassignedReferenceException($"No more available slots. ContentId: {newContentId}");
			}

			// Takes the head of the list, which after Awake or ReturnAllSlots is ascending index
			// order.
			var nextIndex = availableSlots.First();
			availableSlots.Remove(nextIndex);

			var result = slotsDictionary[nextIndex];
			result.ContentId = newContentId;

			return result;
		}

		#region Variables and Properties

		[SerializeField]
		Transform[] slots;

		Dictionary<int, SlotData> slotsDictionary = new Dictionary<int, SlotData>();
		List<int> availableSlots = new List<int>();

		#endregion Variables and Properties
	}
}

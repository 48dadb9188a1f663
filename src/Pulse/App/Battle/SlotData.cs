/*
 * Holds one slot's fixed index and transform, plus a mutable content id that SlotController sets
 * to claim the slot and resets to free it.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
	public class SlotData
	{
		public int Index { get; private set; }
		public int ContentId { get; set; }
		public Transform SlotTransform { get; private set; }

		public SlotData(int index, int contentId, Transform transform)
		{
			Index = index;
			ContentId = contentId;
			SlotTransform = transform;
		}

		public override string ToString()
		{
			return $"[SlotData: Index={Index}, ContentId={ContentId}, SlotTransform={SlotTransform}]";
		}
	}
}

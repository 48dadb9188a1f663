/*
 * Holds one research item read from JSON: saved progress, the assigned character and a Unix
 * completion timestamp whose setter also fills CompleteTime.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;
using System;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerResearchItem : IGamerResearchItem
	{
		private int timestamp;

		[JsonProperty(PropertyName = "progress")]
		public float SavedProgression { get; set; }

		[JsonProperty(PropertyName = "completeAt")]
		public int Timestamp {
			get {
				return timestamp;
			}

			set {
				timestamp = value;

				// Zero stands for no completion time, so CompleteTime becomes DateTime.MaxValue,
				// later than any real time.
				if (timestamp == 0) {
					CompleteTime = DateTime.MaxValue;
				}

				else {
					CompleteTime = ServerTime.UnixTimeStampToDateTime(timestamp);
				}
			}
		}

		[JsonProperty(PropertyName = "assigned")]
		public long AssignedCharacter { get; set; }

		public DateTime CompleteTime { get; private set; }
	}
}

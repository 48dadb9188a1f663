/*
 * Stores a gamer's soul entry with its count and obtain time from JSON, looks up its master-data
 * record by Id, and can be cloned.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerSoul : ServerDataModel, ICloneable, IGamerSoul
	{

		[JsonProperty (PropertyName = "num")]
		public int Num { get; set; }

		[JsonProperty (PropertyName = "obtainedAt")]
		public int ObtainedAt { get; set; }

		public long Id { get; set; }

		public ISouls SoulsModel {
			get {
				// An Id of zero has no master entry, so null is returned without a lookup.
				if (Id == 0) {
					return null;
				}

				return DataModelService.GetMasterDataModelEntryById<ISouls> (Id);
			}
		}

		public object Clone ()
		{
			// DataModelService is copied too, so the clone can still resolve SoulsModel.
			return new GamerSoul () {
				Id = this.Id,
				Num = this.Num,
				ObtainedAt = this.ObtainedAt,
				DataModelService = this.DataModelService
			};
		}
	}
}

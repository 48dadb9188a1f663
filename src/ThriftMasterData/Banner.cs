/*
 * Holds one banner master-data record and moves it through a Thrift protocol. Read fills the
 * properties from a stream and rejects the struct if any of fields 1–6 is missing. Write always
 * emits fields 1–6, and emits fields 7–9 only when their setters have run, which the __isset
 * struct records. RewardAndBoostType is a free string. RewardAndBoostTypeEnum maps it to PvE, PvP
 * or NONE, and the two reward properties use that mapping together with RewardAndBoostId to look
 * up a related entry through DataModelService.
 */
using Thrift.Protocol;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BannerModule.Constants;
using BridaFen.Supernova.Client;
using System;

namespace ThriftMasterData
{
	[Serializable]
	public class Banner : MasterDataModel, IDataModel, IMasterDataModel, IBanner, TBase
	{
		private string _sceneModel;
		private string _rewardAndBoostType;
		private long _rewardAndBoostId;
		/// <summary>
		/// Each flag turns true in the matching optional property's setter and nothing here resets
		/// it. Write reads these flags to decide whether fields 7, 8 and 9 go on the wire.
		/// </summary>
		public Banner.Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool sceneModel;
			public bool rewardAndBoostType;
			public bool rewardAndBoostId;
		}

      public BannerConstants.BannerRewardAndBoostType RewardAndBoostTypeEnum
		{
			get
			{
				// The match is an exact, case-sensitive comparison against the enum member names.
				// Equals is called on the constant's string, so a null RewardAndBoostType compares
				// false and falls through to NONE instead of throwing. For example, "pve" also
				// yields NONE.
				if (BannerConstants.BannerRewardAndBoostType.PvE.ToString().Equals(this.RewardAndBoostType))
				{
					return BannerConstants.BannerRewardAndBoostType.PvE;
				}
				else if (BannerConstants.BannerRewardAndBoostType.PvP.ToString().Equals(this.RewardAndBoostType))
				{
					return BannerConstants.BannerRewardAndBoostType.PvP;
				}
				else
				{
					return BannerConstants.BannerRewardAndBoostType.NONE;
				}

			}
		}
		public IEventReward PveEventReward
		{
			get
			{
				IEventReward eventReward;
				if (this.RewardAndBoostTypeEnum == BannerConstants.BannerRewardAndBoostType.PvE)
				{
					// now is read once so that both bounds of the predicate see the same instant.
					// The window is half-open: with StartAt 100 and EndAt 200, now = 100 matches
					// but now = 200 does not.
					long now = ServerTime.CurrentServerUnixTime;
					// Entries are keyed by WorldId here, not by their own id, so RewardAndBoostId
					// is treated as a world id on the PvE path.
					eventReward = this.DataModelService.GetMasterDataModelEntryWithPredicate<IEventReward>(x => x.WorldId == this.RewardAndBoostId && x.StartAt <= now && now < x.EndAt);
                    return eventReward;
				}
				else
				{
					return null;
				}
			}
		}


		public IPvpSeason PvpEventReward
		{
			get
			{
				if (this.RewardAndBoostTypeEnum == BannerConstants.BannerRewardAndBoostType.PvP)
				{
					// On the PvP path, RewardAndBoostId is used directly as the season's
					// master-data id.
					IPvpSeason season = this.DataModelService.GetMasterDataModelEntryById<IPvpSeason>(RewardAndBoostId);
					// The season is returned only if it exists, has an event reward and is active.
					// Any other outcome falls through to the null below.
					if (season != null && season.HasEventReward && season.IsActive)
					{
						return season;
					}
				}
			    return null;
			}
		}

		public Banner()
		{
		}

		/// <summary>
		/// Sets only the six required fields. The optional fields keep their __isset flags false,
		/// so Write omits them until their setters are called.
		/// </summary>
		public Banner(long id, string filepath, string type, string destination, int startAt, int endAt) : this()
		{
			this.Id = id;
			this.Filepath = filepath;
			this.Type = type;
			this.Destination = destination;
			this.StartAt = startAt;
			this.EndAt = endAt;
		}

		public long Id { get; set; }

		public string Filepath { get; set; }

		public string Type { get; set; }

		public string Destination { get; set; }

		/// <summary>
		/// StartAt and EndAt travel as 32-bit integers, in fields 5 and 6.
		/// </summary>
		public int StartAt { get; set; }

		public int EndAt { get; set; }

		public string SceneModel
		{
			get
			{
				return this._sceneModel;
			}
			set
			{
				this.__isset.sceneModel = true;
				this._sceneModel = value;
			}
		}

		public string RewardAndBoostType
		{
			get
			{
				return this._rewardAndBoostType;
			}
			set
			{
				this.__isset.rewardAndBoostType = true;
				this._rewardAndBoostType = value;
			}
		}

		public long RewardAndBoostId
		{
			get
			{
				return this._rewardAndBoostId;
			}
			set
			{
				this.__isset.rewardAndBoostId = true;
				this._rewardAndBoostId = value;
			}
		}

		/// <summary>
		/// Loops over fields until the Stop marker. A known ID is read only when its wire type
		/// matches; otherwise it is skipped, as unknown IDs are. A field sent with the wrong type
		/// therefore counts as absent. If an ID appears twice, the later value overwrites the
		/// earlier one. Optional fields 7–9 are assigned through their setters, so reading them
		/// also sets their __isset flags.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			// flag through flag6 track the required fields 1 through 6, in that order.
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			bool flag4 = false;
			bool flag5 = false;
			bool flag6 = false;
			iprot.ReadStructBegin();
			while (true)
			{
				TField tField = iprot.ReadFieldBegin();
				if (tField.Type == TType.Stop)
				{
					break;
				}
				switch (tField.ID)
				{
				case 1:
					if (tField.Type == TType.I64)
					{
						this.Id = iprot.ReadI64();
						flag = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 2:
					if (tField.Type == TType.String)
					{
						this.Filepath = iprot.ReadString();
						flag2 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 3:
					if (tField.Type == TType.String)
					{
						this.Type = iprot.ReadString();
						flag3 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 4:
					if (tField.Type == TType.String)
					{
						this.Destination = iprot.ReadString();
						flag4 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 5:
					if (tField.Type == TType.I32)
					{
						this.StartAt = iprot.ReadI32();
						flag5 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 6:
					if (tField.Type == TType.I32)
					{
						this.EndAt = iprot.ReadI32();
						flag6 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 7:
					if (tField.Type == TType.String)
					{
						this.SceneModel = iprot.ReadString();
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 8:
					if (tField.Type == TType.String)
					{
						this.RewardAndBoostType = iprot.ReadString();
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 9:
					if (tField.Type == TType.I64)
					{
						this.RewardAndBoostId = iprot.ReadI64();
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, tField.Type);
					break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run only after ReadStructEnd, so the whole struct is consumed before
			// any exception is thrown. Properties read before the failure stay assigned on this
			// instance.
			if (!flag)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!flag2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!flag3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!flag4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!flag5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!flag6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Reuses one TField value for every field and writes fields in ascending ID order. The six
		/// required fields are written whatever their values.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct tstruct = new TStruct("Banner");
			oprot.WriteStructBegin(tstruct);
			TField tField = default(TField);
			tField.Name = "id";
			tField.Type = TType.I64;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI64(this.Id);
			oprot.WriteFieldEnd();
			tField.Name = "filepath";
			tField.Type = TType.String;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.Filepath);
			oprot.WriteFieldEnd();
			tField.Name = "type";
			tField.Type = TType.String;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.Type);
			oprot.WriteFieldEnd();
			tField.Name = "destination";
			tField.Type = TType.String;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.Destination);
			oprot.WriteFieldEnd();
			tField.Name = "startAt";
			tField.Type = TType.I32;
			tField.ID = 5;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.StartAt);
			oprot.WriteFieldEnd();
			tField.Name = "endAt";
			tField.Type = TType.I32;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.EndAt);
			oprot.WriteFieldEnd();
			// A string option must be both non-null and marked set. Assigning null through the
			// setter raises the flag but still writes nothing.
			if (this.SceneModel != null && this.__isset.sceneModel)
			{
				tField.Name = "sceneModel";
				tField.Type = TType.String;
				tField.ID = 7;
				oprot.WriteFieldBegin(tField);
				oprot.WriteString(this.SceneModel);
				oprot.WriteFieldEnd();
			}
			if (this.RewardAndBoostType != null && this.__isset.rewardAndBoostType)
			{
				tField.Name = "rewardAndBoostType";
				tField.Type = TType.String;
				tField.ID = 8;
				oprot.WriteFieldBegin(tField);
				oprot.WriteString(this.RewardAndBoostType);
				oprot.WriteFieldEnd();
			}
			// A long has no null, so only the flag decides. An explicit 0 is written, while a
			// field that was never set is omitted.
			if (this.__isset.rewardAndBoostId)
			{
				tField.Name = "rewardAndBoostId";
				tField.Type = TType.I64;
				tField.ID = 9;
				oprot.WriteFieldBegin(tField);
				oprot.WriteI64(this.RewardAndBoostId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints all nine properties whether or not the optional ones are set, so an unset
		/// RewardAndBoostId shows as 0. A null string appends nothing after its label.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("Banner(");
			stringBuilder.Append("Id: ");
			stringBuilder.Append(this.Id);
			stringBuilder.Append(",Filepath: ");
			stringBuilder.Append(this.Filepath);
			stringBuilder.Append(",Type: ");
			stringBuilder.Append(this.Type);
			stringBuilder.Append(",Destination: ");
			stringBuilder.Append(this.Destination);
			stringBuilder.Append(",StartAt: ");
			stringBuilder.Append(this.StartAt);
			stringBuilder.Append(",EndAt: ");
			stringBuilder.Append(this.EndAt);
			stringBuilder.Append(",SceneModel: ");
			stringBuilder.Append(this.SceneModel);
			stringBuilder.Append(",RewardAndBoostType: ");
			stringBuilder.Append(this.RewardAndBoostType);
			stringBuilder.Append(",RewardAndBoostId: ");
			stringBuilder.Append(this.RewardAndBoostId);
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}

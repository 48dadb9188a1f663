/*
 * Holds one localized battle-buff master-data record and moves it through a Thrift protocol. Read
 * requires fields 1, 2, 3, 4 and 6, and treats field 5 (BuffClass) as optional; Write emits
 * buffClass only when __isset.buffClass is true. The enum properties cast stored integers to
 * BattleConstants enums, and IsAutomatic is derived from the outcome enum. BattleVisualEffect
 * resolves VisualEffectId through DataModelService, and LocalizedName resolves Key through
 * localizationService.
 */
using Thrift.Protocol;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using System;


namespace ThriftMasterData
{
	[Serializable]
	public class BattleBuffEffect : LocalizedDataModel, IDataModel, ILocalizedDataModel, IMasterDataModel, IBattleBuffEffect, TBase
	{
		private int _buffClass;
		public BattleBuffEffect.Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool buffClass;
		}

	    public string LocalizedName
	    {
	        // The lookup runs on every access; nothing is cached here.
	        get { return this.localizationService.GetStringForKey(this.Key); }
	    }

        public BattleConstants.BattleBuffEffectOutcomeType BuffOutcomeTypeEnum
		{
			get
			{
				// The cast is unchecked. An integer with no named enum member still converts, and
				// it compares unequal to every named member.
				return (BattleConstants.BattleBuffEffectOutcomeType)BuffOutcomeType;
			}
		}

		public BattleConstants.BattleBuffEffectDurationType BuffDurationTypeEnum
		{
			get
			{
				return (BattleConstants.BattleBuffEffectDurationType)this.DurationType;
			}
		}

		public bool IsAutomatic
		{
			get
			{
				// True only when the outcome enum equals AUTOMATIC; every other value, including
				// undefined ones, gives false.
				return (BuffOutcomeTypeEnum == BattleConstants.BattleBuffEffectOutcomeType.AUTOMATIC) ? true : false;
			}
		}

		public IBattleVisualEffect BattleVisualEffect
		{
			get
			{
				// Queries the service on each access using VisualEffectId as the master-data id.
				return this.DataModelService.GetMasterDataModelEntryById<IBattleVisualEffect>(this.VisualEffectId);
			}
		}

		public BattleBuffEffect()
		{
		}

		/// <summary>
		/// Sets every field except BuffClass, which stays unset so that Write omits field 5.
		/// </summary>
		public BattleBuffEffect(string key, bool stackable, int durationType, long visualEffectId, int buffOutcomeType) : this()
		{
			this.Key = key;
			this.Stackable = stackable;
			this.DurationType = durationType;
			this.VisualEffectId = visualEffectId;
			this.BuffOutcomeType = buffOutcomeType;
		}

		public string Key { get; set; }

		public bool Stackable { get; set; }

		public int DurationType { get; set; }

		public long VisualEffectId { get; set; }

		public int BuffClass
		{
			get
			{
				return this._buffClass;
			}
			set
			{
				this.__isset.buffClass = true;
				this._buffClass = value;
			}
		}

		public int BuffOutcomeType { get; set; }

		/// <summary>
		/// Unknown IDs and fields whose wire type does not match are skipped, and a skipped
		/// required field counts as missing. flag5 tracks field 6, not field 5. For example, a
		/// stream carrying fields 1, 2, 3, 4 and 6 passes, but one missing field 6 throws even if
		/// field 5 is present. BuffClass goes through its setter, so reading it sets
		/// __isset.buffClass.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			bool flag4 = false;
			bool flag5 = false;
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
					if (tField.Type == TType.String)
					{
						this.Key = iprot.ReadString();
						flag = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 2:
					if (tField.Type == TType.Bool)
					{
						this.Stackable = iprot.ReadBool();
						flag2 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 3:
					if (tField.Type == TType.I32)
					{
						this.DurationType = iprot.ReadI32();
						flag3 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 4:
					if (tField.Type == TType.I64)
					{
						this.VisualEffectId = iprot.ReadI64();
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
						this.BuffClass = iprot.ReadI32();
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 6:
					if (tField.Type == TType.I32)
					{
						this.BuffOutcomeType = iprot.ReadI32();
						flag5 = true;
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
			// Checked after ReadStructEnd, so the whole struct is consumed before the exception.
			// Values already read remain on the instance.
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
		}

		public void Write(TProtocol oprot)
		{
			TStruct tstruct = new TStruct("BattleBuffEffect");
			oprot.WriteStructBegin(tstruct);
			TField tField = default(TField);
			tField.Name = "key";
			tField.Type = TType.String;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteString(this.Key);
			oprot.WriteFieldEnd();
			tField.Name = "stackable";
			tField.Type = TType.Bool;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteBool(this.Stackable);
			oprot.WriteFieldEnd();
			tField.Name = "durationType";
			tField.Type = TType.I32;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.DurationType);
			oprot.WriteFieldEnd();
			tField.Name = "visualEffectId";
			tField.Type = TType.I64;
			tField.ID = 4;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI64(this.VisualEffectId);
			oprot.WriteFieldEnd();
			// BuffClass is an int, so only the flag decides: an explicit 0 is written, and an
			// unset value is not. It sits between fields 4 and 6 to keep ascending ID order.
			if (this.__isset.buffClass)
			{
				tField.Name = "buffClass";
				tField.Type = TType.I32;
				tField.ID = 5;
				oprot.WriteFieldBegin(tField);
				oprot.WriteI32(this.BuffClass);
				oprot.WriteFieldEnd();
			}
			tField.Name = "buffOutcomeType";
			tField.Type = TType.I32;
			tField.ID = 6;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.BuffOutcomeType);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints BuffClass even when it is unset, in which case it shows as 0.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("BattleBuffEffect(");
			stringBuilder.Append("Key: ");
			stringBuilder.Append(this.Key);
			stringBuilder.Append(",Stackable: ");
			stringBuilder.Append(this.Stackable);
			stringBuilder.Append(",DurationType: ");
			stringBuilder.Append(this.DurationType);
			stringBuilder.Append(",VisualEffectId: ");
			stringBuilder.Append(this.VisualEffectId);
			stringBuilder.Append(",BuffClass: ");
			stringBuilder.Append(this.BuffClass);
			stringBuilder.Append(",BuffOutcomeType: ");
			stringBuilder.Append(this.BuffOutcomeType);
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}

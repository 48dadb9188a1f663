/*
 * Holds one master-data record that links an id to an animation id and a handler id, with an
 * optional icon name, and moves it through a Thrift protocol. Read requires fields 1–3, and throws
 * INVALID_DATA after consuming the struct if any is absent or arrives with the wrong wire type.
 * Field 4 is optional, and its setter marks __isset.iconName. Write always emits fields 1–3 and
 * emits field 4 only when it is set and non-null.
 */
using Thrift.Protocol;
using BridaFen.Pulse.Domain.Models;
using System;

namespace ThriftMasterData
{
	[Serializable]
	public class BattleVisualEffect : MasterDataModel, IDataModel, IMasterDataModel, IBattleVisualEffect, TBase
	{
		private string _iconName;
		public BattleVisualEffect.Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool iconName;
		}

		public BattleVisualEffect()
		{
		}

		/// <summary>
		/// Leaves IconName unset, so its flag stays false and Write omits field 4.
		/// </summary>
		public BattleVisualEffect(long id, int animationId, long handlerId) : this()
		{
			this.Id = id;
			this.AnimationId = animationId;
			this.HandlerId = handlerId;
		}

		public long Id { get; set; }

		public int AnimationId { get; set; }

		public long HandlerId { get; set; }

		public string IconName
		{
			get
			{
				return this._iconName;
			}
			set
			{
				this.__isset.iconName = true;
				this._iconName = value;
			}
		}

		/// <summary>
		/// flag, flag2 and flag3 track fields 1, 2 and 3. Unknown IDs and mismatched types are
		/// skipped without error, and a repeated ID overwrites the earlier value.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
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
					if (tField.Type == TType.I32)
					{
						this.AnimationId = iprot.ReadI32();
						flag2 = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, tField.Type);
					}
					break;
				case 3:
					if (tField.Type == TType.I64)
					{
						this.HandlerId = iprot.ReadI64();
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
						this.IconName = iprot.ReadString();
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
			// Runs after ReadStructEnd; fields read before the failure remain assigned on this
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
		}

		public void Write(TProtocol oprot)
		{
			TStruct tstruct = new TStruct("BattleVisualEffect");
			oprot.WriteStructBegin(tstruct);
			TField tField = default(TField);
			tField.Name = "id";
			tField.Type = TType.I64;
			tField.ID = 1;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI64(this.Id);
			oprot.WriteFieldEnd();
			tField.Name = "animationId";
			tField.Type = TType.I32;
			tField.ID = 2;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI32(this.AnimationId);
			oprot.WriteFieldEnd();
			tField.Name = "handlerId";
			tField.Type = TType.I64;
			tField.ID = 3;
			oprot.WriteFieldBegin(tField);
			oprot.WriteI64(this.HandlerId);
			oprot.WriteFieldEnd();
			// Both conditions must hold: setting IconName to null raises the flag but writes
			// nothing.
			if (this.IconName != null && this.__isset.iconName)
			{
				tField.Name = "iconName";
				tField.Type = TType.String;
				tField.ID = 4;
				oprot.WriteFieldBegin(tField);
				oprot.WriteString(this.IconName);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Includes IconName whether or not it was set. A null icon name appends nothing after its
		/// label.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("BattleVisualEffect(");
			stringBuilder.Append("Id: ");
			stringBuilder.Append(this.Id);
			stringBuilder.Append(",AnimationId: ");
			stringBuilder.Append(this.AnimationId);
			stringBuilder.Append(",HandlerId: ");
			stringBuilder.Append(this.HandlerId);
			stringBuilder.Append(",IconName: ");
			stringBuilder.Append(this.IconName);
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}

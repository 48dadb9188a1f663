/*
 * Holds one reward row and converts it to and from a Thrift stream. RewardId, ProductType,
 * ProductId, Quantity and Repeat are required, and DescLK is the only optional field. Read accepts
 * fields in any order, skips unknown IDs and mismatched types, and throws INVALID_DATA after the
 * struct end if a required field never arrived. Write emits fields in ID order and includes DescLK
 * only when it is flagged and non-null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Reward table, serialized as a Thrift struct with field IDs 1 to 6. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Reward : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IReward, TBase
	{
		/// <summary>
		/// Holds the single presence flag for DescLK. Only its setter turns the flag on.
		/// </summary>
		public Isset __isset;

		public long RewardId { get; set; }

		public int ProductType { get; set; }

		public long ProductId { get; set; }

		/// <summary>
		/// Required field 4, a 32-bit count.
		/// </summary>
		public int Quantity { get; set; }

		/// <summary>
		/// Required field 5, carried as a Thrift Bool. Because of the required check, an absent
		/// value is rejected rather than read as false.
		/// </summary>
		public bool Repeat { get; set; }

		private string _descLK;

		/// <summary>
		/// Assigning any value, null included, marks field 6 present. Write still skips it while it
		/// is null.
		/// </summary>
		public string DescLK
		{
			get
			{
				return _descLK;
			}
			set
			{
				__isset.descLK = true;
				this._descLK = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool descLK;
		}

		/// <summary>
		/// Leaves every required field at zero or false and DescLK unset.
		/// </summary>
		public Reward()
		{
		}

		/// <summary>
		/// Sets the five required fields. DescLK stays unflagged, so Write omits it until it is
		/// assigned.
		/// </summary>
		public Reward(long rewardId, int productType, long productId, int quantity, bool repeat) : this()
		{
			this.RewardId = rewardId;
			this.ProductType = productType;
			this.ProductId = productId;
			this.Quantity = quantity;
			this.Repeat = repeat;
		}

		/// <summary>
		/// Overwrites only the fields the stream carries. On a reused instance, an earlier DescLK
		/// and its flag survive when the stream omits field 6.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_rewardId1 = false;
			bool isset_productType2 = false;
			bool isset_productId3 = false;
			bool isset_quantity4 = false;
			bool isset_repeat5 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I64)
						{
							RewardId = iprot.ReadI64();
							isset_rewardId1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32)
						{
							ProductType = iprot.ReadI32();
							isset_productType2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							ProductId = iprot.ReadI64();
							isset_productId3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32)
						{
							Quantity = iprot.ReadI32();
							isset_quantity4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						// A field 5 with any other wire type is skipped, so its flag stays false
						// and Read throws.
						if (field.Type == TType.Bool)
						{
							Repeat = iprot.ReadBool();
							isset_repeat5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							DescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped, so streams with extra fields still load.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run after ReadStructEnd, so the stream has already moved past this
			// struct when one throws.
			if (!isset_rewardId1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_productType2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_productId3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_quantity4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_repeat5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes fields 1 to 5 unconditionally, then the optional field 6, then the stop field
		/// that ends Read's loop.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Reward");
			oprot.WriteStructBegin(struc);
			// The same TField is reused for every field, so Name, Type and ID must all be reset
			// before each WriteFieldBegin.
			TField field = new TField();
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			field.Name = "productType";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ProductType);
			oprot.WriteFieldEnd();
			field.Name = "productId";
			field.Type = TType.I64;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(ProductId);
			oprot.WriteFieldEnd();
			field.Name = "quantity";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Quantity);
			oprot.WriteFieldEnd();
			field.Name = "repeat";
			field.Type = TType.Bool;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(Repeat);
			oprot.WriteFieldEnd();
			// The null check matters because assigning null through the setter still sets the
			// flag.
			if (DescLK != null && __isset.descLK)
			{
				field.Name = "descLK";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a one-line debug string in field order. A null DescLK appends nothing after its
		/// label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Reward(");
			__sb.Append("RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(",ProductType: ");
			__sb.Append(ProductType);
			__sb.Append(",ProductId: ");
			__sb.Append(ProductId);
			__sb.Append(",Quantity: ");
			__sb.Append(Quantity);
			__sb.Append(",Repeat: ");
			__sb.Append(Repeat);
			__sb.Append(",DescLK: ");
			__sb.Append(DescLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}

/*
 * Holds one PlayerData record of five numeric values and converts it to and from a Thrift struct.
 * Read walks the incoming fields until the Stop marker and dispatches on field ID. Only after the
 * struct ends does it check that all five fields were seen. Write emits the same five IDs in
 * ascending order, so its output always satisfies Read. Instances carry no other state, so a
 * successful Read overwrites every property of a reused object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the PlayerData table, serialized as a Thrift struct with field IDs 1 to 5. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class PlayerData : BridaFen.Pulse.Domain.Models.MasterDataModel, IPlayerData, TBase
	{
		public long Id { get; set; }

		public int ProductType { get; set; }

		public long ProductId { get; set; }

		public int Deck { get; set; }

		public int Qty { get; set; }

		public PlayerData()
		{
		}

		/// <summary>
		/// Sets all five values the wire format requires, so an object built this way can be
		/// written and read back without error.
		/// </summary>
		public PlayerData(long id, int productType, long productId, int deck, int qty) : this()
		{
			this.Id = id;
			this.ProductType = productType;
			this.ProductId = productId;
			this.Deck = deck;
			this.Qty = qty;
		}

		/// <summary>
		/// Accepts fields in any order. A repeated ID overwrites the earlier value, and unknown IDs
		/// are skipped so data with extra fields still parses.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_productType2 = false;
			bool isset_productId3 = false;
			bool isset_deck4 = false;
			bool isset_qty5 = false;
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
						// A field whose ID matches but whose wire type differs is skipped rather
						// than read, which leaves its flag false. For example, an Id sent as I32
						// is discarded and Read then throws below.
						if (field.Type == TType.I64)
						{
							Id = iprot.ReadI64();
							isset_id1 = true;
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
							Deck = iprot.ReadI32();
							isset_deck4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32)
						{
							Qty = iprot.ReadI32();
							isset_qty5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run only after ReadStructEnd, so the whole struct has been consumed
			// even when a required field is missing. Properties already assigned keep their new
			// values when the exception is thrown.
			if (!isset_id1)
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
			if (!isset_deck4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_qty5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes every field unconditionally, since all five are required. It goes in ID order 1
		/// to 5, reuses one TField instance, and ends with the Stop marker that Read waits for.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("PlayerData");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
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
			field.Name = "deck";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Deck);
			oprot.WriteFieldEnd();
			field.Name = "qty";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Qty);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("PlayerData(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",ProductType: ");
			__sb.Append(ProductType);
			__sb.Append(",ProductId: ");
			__sb.Append(ProductId);
			__sb.Append(",Deck: ");
			__sb.Append(Deck);
			__sb.Append(",Qty: ");
			__sb.Append(Qty);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}

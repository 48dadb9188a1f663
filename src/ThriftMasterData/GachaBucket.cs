/*
 * Holds one gacha bucket entry that links a bucket ID to a product type, product ID and quantity,
 * and converts it to and from a Thrift protocol. Every field is required. Read throws after the
 * struct ends if any field is missing or arrived with a different wire type, and Write always
 * emits all four. It derives from MasterDataModel and has no __isset state or optional fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the GachaBucket table, serialized as a Thrift struct with field IDs 1 to 4. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class GachaBucket : BridaFen.Pulse.Domain.Models.MasterDataModel, IGachaBucket, TBase
	{
		/// <summary>
		/// Field 1, read as I64. Nothing here enforces that GachaBucketId values are unique across
		/// rows.
		/// </summary>
		public long GachaBucketId { get; set; }

		/// <summary>
		/// ProductType travels as I32 and ProductId as I64. Read rejects a field sent with the
		/// other width.
		/// </summary>
		public int ProductType { get; set; }

		public long ProductId { get; set; }

		public int Quantity { get; set; }

		public GachaBucket()
		{
		}

		public GachaBucket(long gachaBucketId, int productType, long productId, int quantity) : this()
		{
			this.GachaBucketId = gachaBucketId;
			this.ProductType = productType;
			this.ProductId = productId;
			this.Quantity = quantity;
		}

		/// <summary>
		/// Dispatches by field ID and skips unknown IDs and mismatched types. A value that never
		/// arrives with its expected type leaves its flag false, and the checks below then throw
		/// INVALID_DATA.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_gachaBucketId1 = false;
			bool isset_productType2 = false;
			bool isset_productId3 = false;
			bool isset_quantity4 = false;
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
							GachaBucketId = iprot.ReadI64();
							isset_gachaBucketId1 = true;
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
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Example: a struct carrying only fields 1, 2 and 3 is consumed fully, and then this
			// sequence throws on isset_quantity4. The first three properties keep the values just
			// read.
			if (!isset_gachaBucketId1)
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
		}

		/// <summary>
		/// Writes fields 1 to 4 in order whatever their values, so a default-constructed bucket
		/// serializes as all zeros and reads back without error.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("GachaBucket");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "gachaBucketId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(GachaBucketId);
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
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("GachaBucket(");
			__sb.Append("GachaBucketId: ");
			__sb.Append(GachaBucketId);
			__sb.Append(",ProductType: ");
			__sb.Append(ProductType);
			__sb.Append(",ProductId: ");
			__sb.Append(ProductId);
			__sb.Append(",Quantity: ");
			__sb.Append(Quantity);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}

/*
 * Holds one featured gacha offer, naming the product type and product ID it shows, and converts it
 * to and from a Thrift protocol. All three fields are required and have no presence flags. Read
 * throws after the struct ends if any field did not arrive with its expected type. Write emits all
 * three in ID order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the GachaFeatured table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class GachaFeatured : BridaFen.Pulse.Domain.Models.MasterDataModel, IGachaFeatured, TBase
	{
		/// <summary>
		/// OfferId is field 1. ProductId is also I64, while ProductType is I32.
		/// </summary>
		public long OfferId { get; set; }

		public int ProductType { get; set; }

		public long ProductId { get; set; }

		public GachaFeatured()
		{
		}

		public GachaFeatured(long offerId, int productType, long productId) : this()
		{
			this.OfferId = offerId;
			this.ProductType = productType;
			this.ProductId = productId;
		}

		/// <summary>
		/// Unknown IDs and type mismatches are skipped rather than failing Read. Only the final
		/// required checks can throw, so a stream with extra fields still reads.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_offerId1 = false;
			bool isset_productType2 = false;
			bool isset_productId3 = false;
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
							OfferId = iprot.ReadI64();
							isset_offerId1 = true;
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
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Example: a struct with only fields 1 and 3 reaches this point with
			// isset_productType2 false and throws, even though OfferId and ProductId were already
			// assigned.
			if (!isset_offerId1)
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
		}

		/// <summary>
		/// Always writes the three fields followed by Stop, so values of 0 are emitted, not
		/// omitted.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("GachaFeatured");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "offerId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(OfferId);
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
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("GachaFeatured(");
			__sb.Append("OfferId: ");
			__sb.Append(OfferId);
			__sb.Append(",ProductType: ");
			__sb.Append(ProductType);
			__sb.Append(",ProductId: ");
			__sb.Append(ProductId);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}

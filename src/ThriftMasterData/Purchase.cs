/*
 * Holds one purchase record and converts it to and from a Thrift struct with five required numeric
 * fields (IDs 1, 2, 5, 6, 7) and two optional strings (IDs 3 and 4). The string setters raise
 * flags in __isset, and Write combines those flags with a null check to decide whether fields 3
 * and 4 are emitted. The numeric fields are always written. Read accepts fields in any order,
 * skips unknown or mistyped ones, and throws after the struct ends if any required field never
 * arrived. ToString lists every property, and a null string appends nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Purchase table, serialized as a Thrift struct with field IDs 1 to 7. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Purchase : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IPurchase, TBase
	{
		/// <summary>
		/// Flags set by the Name and NameLK setters and never cleared by this class. Only
		/// assignment through the setters raises them.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		public int EvberaCost { get; set; }

		private string _name;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				__isset.name = true;
				this._name = value;
			}
		}

		private string _nameLK;

		public string NameLK
		{
			get
			{
				return _nameLK;
			}
			set
			{
				__isset.nameLK = true;
				this._nameLK = value;
			}
		}

		public int ProductType { get; set; }

		public long ProductId { get; set; }

		public int Quantity { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
		}

		public Purchase()
		{
		}

		/// <summary>
		/// Covers exactly the required fields. Name and NameLK stay unassigned, so their flags
		/// remain false and Write omits IDs 3 and 4.
		/// </summary>
		public Purchase(long id, int evberaCost, int productType, long productId, int quantity) : this()
		{
			this.Id = id;
			this.EvberaCost = evberaCost;
			this.ProductType = productType;
			this.ProductId = productId;
			this.Quantity = quantity;
		}

		/// <summary>
		/// The local flags are numbered by field ID, which is why they skip 3 and 4. The optional
		/// strings need no presence check and are tracked by __isset instead.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_evberaCost2 = false;
			bool isset_productType5 = false;
			bool isset_productId6 = false;
			bool isset_quantity7 = false;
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
							EvberaCost = iprot.ReadI32();
							isset_evberaCost2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Going through the Name setter marks the field set, so a Name read from the
					// wire is written out again by Write.
					case 3:
						if (field.Type == TType.String)
						{
							Name = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32)
						{
							ProductType = iprot.ReadI32();
							isset_productType5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I64)
						{
							ProductId = iprot.ReadI64();
							isset_productId6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							Quantity = iprot.ReadI32();
							isset_quantity7 = true;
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
			// These checks run only after ReadStructEnd, so the stream is fully consumed before
			// any exception, and properties read before the failure keep their new values. For
			// example, a struct with IDs 1, 2, 5 and 6 but no 7 passes the first four checks and
			// throws at the Quantity check.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_evberaCost2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_productType5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_productId6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_quantity7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Emits fields in ascending ID order with one reused TField. The optional strings sit
		/// between required IDs 2 and 5 and are omitted when null or unflagged.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Purchase");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "evberaCost";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EvberaCost);
			oprot.WriteFieldEnd();
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "productType";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ProductType);
			oprot.WriteFieldEnd();
			field.Name = "productId";
			field.Type = TType.I64;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(ProductId);
			oprot.WriteFieldEnd();
			field.Name = "quantity";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Quantity);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Purchase(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",EvberaCost: ");
			__sb.Append(EvberaCost);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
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

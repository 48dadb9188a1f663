/*
 * Holds one tutorial action row and converts it to and from a Thrift struct. GroupId, Order and
 * Type are required; Param is optional and tracked by the __isset flag its setter raises.
 * TutorialStep.Actions gathers the rows whose GroupId equals a step's ActionGroup and sorts them
 * by Order, so these two fields decide which step runs an action and in what sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the TutorialAction table, serialized as a Thrift struct with field IDs 1 to 4. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class TutorialAction : BridaFen.Pulse.Domain.Models.MasterDataModel, ITutorialAction, TBase
	{
		/// <summary>
		/// Only Param has a presence flag; the setter sets it to true, including when null is
		/// assigned.
		/// </summary>
		public Isset __isset;

		public long GroupId { get; set; }

		public int Order { get; set; }

		public int Type { get; set; }

		private string _param;

		public string Param
		{
			get
			{
				return _param;
			}
			set
			{
				__isset.param = true;
				this._param = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool param;
		}

		public TutorialAction()
		{
		}

		/// <summary>
		/// Param stays unset here, so Write emits fields 1 to 3 only until Param is given a
		/// non-null value.
		/// </summary>
		public TutorialAction(long groupId, int order, int type) : this()
		{
			this.GroupId = groupId;
			this.Order = order;
			this.Type = type;
		}

		public void Read(TProtocol iprot)
		{
			// Reset on every call; a mismatched type on fields 1 to 3 leaves its flag false and
			// ends in an exception after the struct is read.
			bool isset_groupId1 = false;
			bool isset_order2 = false;
			bool isset_type3 = false;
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
							GroupId = iprot.ReadI64();
							isset_groupId1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32)
						{
							Order = iprot.ReadI32();
							isset_order2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							Type = iprot.ReadI32();
							isset_type3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							// An absent Param leaves any earlier value and its flag untouched on a
							// reused instance.
							Param = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default:
						// Unrecognized IDs are skipped, not rejected.
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			if (!isset_groupId1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_order2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_type3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("TutorialAction");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "groupId";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(GroupId);
			oprot.WriteFieldEnd();
			field.Name = "order";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Order);
			oprot.WriteFieldEnd();
			field.Name = "type";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Type);
			oprot.WriteFieldEnd();
			// A null or never-assigned Param is omitted; an empty string, being non-null, is
			// written.
			if (Param != null && __isset.param)
			{
				field.Name = "param";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Param);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("TutorialAction(");
			__sb.Append("GroupId: ");
			__sb.Append(GroupId);
			__sb.Append(",Order: ");
			__sb.Append(Order);
			__sb.Append(",Type: ");
			__sb.Append(Type);
			__sb.Append(",Param: ");
			// A null Param appends nothing, giving "Param: )".
			__sb.Append(Param);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}

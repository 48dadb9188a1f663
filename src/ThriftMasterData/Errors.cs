/*
 * Represents an error record whose Thrift form is four fields (ErrorCode, Name, NameLK and
 * Action), plus a larger set of properties kept only in memory. Read and Write convert the four
 * fields from and to a TProtocol, and Read rejects a struct missing any one of them. LocalizedName
 * resolves display text through the base class's localizationService when it exists and falls back
 * to Name otherwise. ActionEnum reinterprets the integer Action as an ErrorConstants.ErrorAction.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using ThriftMasterData;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using System.Net;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace ThriftMasterData
{
    /// <summary>
    /// Only the four Thrift fields cross the wire. The callback, status, version and text
    /// properties are never touched by Read, Write or ToString, so they keep whatever the process
    /// assigned or their defaults.
    /// </summary>
    [System.Serializable]
    public class Errors : LocalizedDataModel, IErrors, TBase
    {
        public Errors() {
        }

        /// <summary>
        /// Fills only the four serialised fields, leaving every other property at its default.
        /// </summary>
        public Errors(
            int errorCode,
            string name,
            string nameLK,
            int action) : this() {
            this.ErrorCode = errorCode;
            this.Name = name;
            this.NameLK = nameLK;
            this.Action = action;
        }

        /// <summary>
        /// Checks localizationService on each access, so the result changes if that field is set
        /// later. When it is null, Name is returned unchanged. When it is set, NameLK is the lookup
        /// key and Name is not consulted.
        /// </summary>
        public string LocalizedName {
            get
            {
                if (localizationService != null) {
                    return localizationService.GetStringForKey(NameLK);
                }
                else {
                    return Name;
                }
            }
        }

        /// <summary>
        /// A C# enum cast does not validate its input. An Action value with no matching ErrorAction
        /// member still yields that number typed as the enum, so a switch over the result needs a
        /// default branch.
        /// </summary>
        public ErrorConstants.ErrorAction ActionEnum {
            get
            {
                return (ErrorConstants.ErrorAction)Action;
            }
        }

        /// <summary>
        /// Title through AssetsVersion exist only in memory and are excluded from serialization and
        /// ToString.
        /// </summary>
        public string Title { get; set; }

        public string Body { get; set; }

        public KeyValuePair<RestRequest, object> originalRequestSuccessCallback { get; set; }

        public Type originalRequestCallbackType { get; set; }

        public Action<IErrors> originalRequestErrorCallback { get; set; }

        public bool Success { get; set; }

        public string Severity { get; set; }

        public string Message { get; set; }

        public string Reason { get; set; }

        public string ClientVersion { get; set; }

        public string ClientPlatform { get; set; }

        public string AndroidAppstoreUrl { get; set; }

        public string iOSAppstoreUrl { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public int DataVersion { get; set; }

        public int AssetsVersion { get; set; }

        /// <summary>
        /// The four properties from here down map in order to Thrift field IDs 1 to 4, with types
        /// I32, String, String and I32.
        /// </summary>
        public int ErrorCode { get; set; }

        public string Name { get; set; }

        public string NameLK { get; set; }

        public int Action { get; set; }

        /// <summary>
        /// Reads in the same way as the other master-data structs: dispatch by ID, skip on a type
        /// mismatch or unknown ID, and throw INVALID_DATA after ReadStructEnd if any of the four
        /// fields is missing.
        /// </summary>
        public void Read (TProtocol iprot) {
            bool isset_errorCode = false;
            bool isset_name = false;
            bool isset_nameLK = false;
            bool isset_action = false;

            iprot.ReadStructBegin();
            while (true) {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.I32) {
                            ErrorCode = iprot.ReadI32();
                            isset_errorCode = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        // Name and NameLK must arrive as String. Any other type is skipped, its
                        // flag stays false, and the check after the loop throws.
                        if (field.Type == TType.String) {
                            Name = iprot.ReadString();
                            isset_name = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.String) {
                            NameLK = iprot.ReadString();
                            isset_nameLK = true;
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                            Action = iprot.ReadI32();
                            isset_action = true;
                        } else {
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
            if (!isset_errorCode)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_name)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_nameLK)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_action)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes only fields 1 to 4, in order, then the stop marker. Properties outside these four
        /// are lost in a Write and Read round trip.
        /// </summary>
        public void Write (TProtocol oprot) {
            TStruct struc = new TStruct("Errors");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "errorCode";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(ErrorCode);
            oprot.WriteFieldEnd();
            field.Name = "name";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Name);
            oprot.WriteFieldEnd();
            field.Name = "nameLK";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(NameLK);
            oprot.WriteFieldEnd();
            field.Name = "action";
            field.Type = TType.I32;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Action);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// StringBuilder.Append with a null string appends nothing, so a null Name prints as "Name:
        /// " with no value.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("Errors(");
            __sb.Append("ErrorCode: ");
            __sb.Append(ErrorCode);
            __sb.Append(",Name: ");
            __sb.Append(Name);
            __sb.Append(",NameLK: ");
            __sb.Append(NameLK);
            __sb.Append(",Action: ");
            __sb.Append(Action);
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}

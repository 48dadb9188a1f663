/*
 * A Json.NET contract resolver that decides which fields and properties of a type get serialized.
 * A candidate that the default search flags also select is kept. Other candidates are kept if they
 * carry JsonProperty, or DataMember when the type has DataContract. An attributed property
 * inherited from a base type can be excluded through IsInheritedJsonPropertyAttribute, so a
 * derived type's contract can leave out base properties. Types derived from EntityObject also lose
 * their EntityReference properties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq;

namespace BridaFen.Infrastructure.Serialization
{
    public class CheckInheritancePropertiesContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            var dataContractAttribute = objectType.GetCustomAttribute<DataContractAttribute>();
            // source1 holds what the default search flags select. source2, searched with
            // DeclaredOnly and both visibilities on the type and its base types, is the candidate
            // list. Indexers are excluded from both.
            List<MemberInfo> source1 = Enumerable.ToList<MemberInfo>(Enumerable.Where<MemberInfo>(GetFieldsAndProperties(objectType, DefaultMembersSearchFlags), (Func<MemberInfo, bool>)(m => !(m is PropertyInfo p && p.GetIndexParameters().Length > 0))));
            List<MemberInfo> source2 = Enumerable.ToList<MemberInfo>(Enumerable.Where<MemberInfo>(GetFieldsAndProperties(objectType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), (Func<MemberInfo, bool>)(m => !(m is PropertyInfo p && p.GetIndexParameters().Length > 0))));
            var list = new List<MemberInfo>();

            foreach (var memberInfo in source2)
            {
                // Unless SerializeCompilerGeneratedMembers is set, compiler-generated members such
                // as auto-property backing fields are dropped before any other test.
                if (!SerializeCompilerGeneratedMembers && memberInfo.IsDefined(typeof (CompilerGeneratedAttribute), true))
                    continue;

                if (source1.Contains(memberInfo))
                {
                    list.Add(memberInfo);
                }
                else if (memberInfo.GetCustomAttribute<JsonPropertyAttribute>() != null)
                {
                    var checkInheritance = true;
                    // Only properties go through the inheritance check. An attributed field is
                    // kept even when it comes from a base type.
                    if (memberInfo.MemberType == MemberTypes.Property)
                    {
                        // A property declared on objectType itself always passes. One declared on
                        // a base type is dropped only when it carries
                        // IsInheritedJsonPropertyAttribute with IsInherited set to false.
                        checkInheritance = IsInheritedMemberWithType(memberInfo, objectType);
                    }

                    if (checkInheritance)
                    {
                        list.Add(memberInfo);
                    }                    
                }
                else if (dataContractAttribute != null && memberInfo.GetCustomAttribute<DataMemberAttribute>() != null)
                    list.Add(memberInfo);
            }

            // The loop looks for EntityObject by its full name, so no assembly reference to it is
            // needed. The loop ends with type null when no base type matches.
            Type type = objectType;
            while (type != null && type.FullName != "System.Data.Objects.DataClasses.EntityObject")
                type = type.BaseType;
            // For entity types, ShouldSerializeEntityMember filters out properties of the generic
            // EntityReference type.
            if (type != null)
                list = Enumerable.ToList<MemberInfo>(Enumerable.Where<MemberInfo>((IEnumerable<MemberInfo>)list, new Func<MemberInfo, bool>(this.ShouldSerializeEntityMember)));

            return list;
        }

        // The type's fields and properties, and those of its base types that the flags don't reach on the
        // type itself: the base types' private fields and their properties not already found by name.
        private static List<MemberInfo> GetFieldsAndProperties(Type type, BindingFlags bindingAttr)
        {
            var members = new List<MemberInfo>(type.GetFields(bindingAttr));
            var properties = new List<PropertyInfo>(type.GetProperties(bindingAttr));
            for (Type baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                // GetFields on a derived type never returns private fields of its base types, so
                // those fields are fetched from each base type here, and only when the flags
                // include NonPublic.
                if ((bindingAttr & BindingFlags.NonPublic) != 0)
                {
                    members.AddRange(baseType.GetFields(bindingAttr & ~BindingFlags.Public).Where(f => f.IsPrivate));
                }
                // A base property is skipped if any listed property already has its name, so the
                // nearest declaration wins. For example, Derived.Name hides Base.Name. ToList
                // materializes the matches before AddRange changes the list that the lambda reads.
                properties.AddRange(baseType.GetProperties(bindingAttr).Where(b => !properties.Any(p => p.Name == b.Name)).ToList());
            }
            members.AddRange(properties);
            return members;
        }

        private bool IsInheritedMemberWithType(MemberInfo member, Type objectType)
        {
            // A member declared on objectType itself is not inherited, so its attribute is never
            // consulted.
            var memberHasTypeObject = member.DeclaringType == objectType;

            var isInheritedByAttribute = true;

            if (!memberHasTypeObject)
            {
                var attribute = member.GetCustomAttribute<IsInheritedJsonPropertyAttribute>();
                if (attribute != null)
                {
                    isInheritedByAttribute = attribute.IsInherited;   
                }
            }
            
            return isInheritedByAttribute;
        }

        private bool ShouldSerializeEntityMember(MemberInfo memberInfo)
        {
            // Only properties can be excluded here; fields always pass.
            var propertyInfo = memberInfo as PropertyInfo;
            if (propertyInfo != null && propertyInfo.PropertyType.IsGenericType &&
                (propertyInfo.PropertyType.GetGenericTypeDefinition().FullName ==
                 "System.Data.Objects.DataClasses.EntityReference`1"))
                return false;
            return true;
        }
    }
}

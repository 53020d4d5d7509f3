/*
 * Records an object's state as a flat map from path strings to text, then compares a later state
 * of the object against it. The constructor walks the reference object once with
 * ExtractPropertiesDeepUsingAttributes, rooting every key at the given variable name. GetDiff
 * walks the new object under the same root, so matching members produce matching keys, and merges
 * both maps into a SnapShotDiff. A class takes part by carrying SnapShotAttribute, and only its
 * properties marked with SnapShotMemberAttribute are read; that attribute's Name,
 * ExpandAllProperties and PropertiesToExpand control key naming and how deeply each value is
 * walked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    /// <summary>
    /// SnapShot class is a tool to compare contents of two objects.
    /// Object MUST be marked with [SnapShot] attribute to be included.
    /// </summary>
    public class SnapShot
    {
        /// <summary>
        /// Baseline map, filled only in the constructor and only read afterwards, so every GetDiff
        /// call compares against the same state. Keys look like "order.Items[00].Name" and values
        /// are ToString results or "[null]".
        /// </summary>
        private Dictionary<string, string> _ReferenceSnapShot;
        /// <summary>
        /// Root prefix of every key; GetDiff reuses it so old and new keys line up.
        /// </summary>
        private string _VarName;

        /// <summary>
        /// A null obj still yields one entry, varName mapped to "[null]".
        /// </summary>
        public SnapShot(object obj, string varName)
        {
            _VarName = varName;
            _ReferenceSnapShot = new Dictionary<string, string>();
            ExtractPropertiesDeepUsingAttributes(_ReferenceSnapShot, varName, obj);
        }

        /// <summary>
        /// Builds a fresh map on each call and leaves the baseline untouched, so several states can
        /// be compared against one snapshot.
        /// </summary>
        public SnapShotDiff GetDiff(object newObj)
        {
            Dictionary<string, string> newSnapShot = new Dictionary<string, string>();

            ExtractPropertiesDeepUsingAttributes(newSnapShot, _VarName, newObj);

            return SnapShot.GetDiff(_ReferenceSnapShot, newSnapShot);
        }

        /// <summary>
        /// Takes the union of both key sets, sorted and made distinct, and records one old/new pair
        /// per key in FullCompare. A side is null when that key is absent from its map; a property
        /// that was null reads "[null]", which is a string, not null.
        /// </summary>
        private static SnapShotDiff GetDiff(Dictionary<string, string> oldDict, Dictionary<string, string> newDict)
        {
            var result = new SnapShotDiff();

            List<string> keyList = new List<string>();
            keyList.AddRange(newDict.Keys);
            keyList.AddRange(oldDict.Keys);
            keyList.Sort();

            foreach (string key in keyList.Distinct())
            {
                if (oldDict.ContainsKey(key) && newDict.ContainsKey(key))
                {
                    // Stored even when both values are equal; SnapShotDiff.Modified filters out
                    // the unchanged ones later.
                    result.FullCompare[key] = new Tuple<string, string>(oldDict[key], newDict[key]);
                }
                else if (!oldDict.ContainsKey(key) && newDict.ContainsKey(key))
                {
                    result.FullCompare[key] = new Tuple<string, string>(null, newDict[key]);
                }
                else if (oldDict.ContainsKey(key) && !newDict.ContainsKey(key))
                {
                    result.FullCompare[key] = new Tuple<string, string>(oldDict[key], null);
                }
                else
                {
                    // Every key in keyList was taken from one of the two maps, so the three
                    // branches above cover every case.
                    throw new InvalidOperationException("Should never happen");
                }
            }

            return result;
        }

        /// <summary>
        /// Reflection walker that reads every declared property with no attribute filtering. A type
        /// named ProfileViewModel adds no entry at all, and a property named
        /// featureVMListByFeatureType is skipped. Dictionary entries are keyed "[key]" and other
        /// sequences by an unpadded index such as "[0]"; a null value becomes "[null]".
        /// </summary>
        private static void ExtractPropertiesDeep(Dictionary<string, string> dict, string location, object x)
        {
            if (x != null)
            {
                TypeInfo t = x?.GetType()?.GetTypeInfo();


                if (t?.Name == "ProfileViewModel")
                {
                    return;
                }

                // Strings must be taken as leaves here because a string is also IEnumerable and
                // would otherwise be split into one entry per character. IDictionary is tested
                // before IEnumerable for the same reason, so entries are keyed by dictionary key
                // rather than by position.
                if (t != null && (t.IsPrimitive || t.IsEnum || x?.GetType() == typeof(string) || x?.GetType()?.GetTypeInfo()?.IsSubclassOf(typeof(Delegate)) == true))
                {
                    dict[location] = x.ToString();
                }
                else if (x is IDictionary)
                {
                    foreach (var key in (x as IDictionary).Keys)
                    {
                        ExtractPropertiesDeep(dict, $"{location}[{key}]", (x as IDictionary)[key]);
                    }
                }
                else if (x is IEnumerable)
                {
                    int i = 0;
                    foreach (var y in x as IEnumerable)
                    {
                        ExtractPropertiesDeep(dict, location + "[" + i + "]", y);
                        i++;
                    }
                }
                else if (t != null)
                {
                    // Only properties declared on the runtime type itself are read; inherited ones
                    // are not, unlike the attribute walker, which climbs base types.
                    IEnumerable<PropertyInfo> properties = t.DeclaredProperties;

                    properties = properties.Where(y => y.Name != "featureVMListByFeatureType");

                    foreach (var p in properties)
                    {
                        ExtractPropertiesDeep(dict, location + "." + p.Name, p.GetValue(x));
                    }
                }
            }
            else
            {
                dict[location] = "[null]";
            }
        }

        /// <summary>
        /// Attribute-driven walker that fills dict under the given path. A class marked with
        /// SnapShotAttribute has its marked properties read up the whole base-type chain. Unmarked
        /// strings and delegates become leaves, dictionaries and sequences are recursed into
        /// element by element with a ".Count" entry, and any other value is stored through
        /// ToString. A null value becomes "[null]".
        /// </summary>
        private static void ExtractPropertiesDeepUsingAttributes(Dictionary<string, string> dict, string location, object x)
        {
            if (x != null)
            {
                TypeInfo t = x?.GetType()?.GetTypeInfo();
                if (t?.GetCustomAttribute<SnapShotAttribute>() != null)
                {
                    // Names already recorded. Types are visited from the runtime type toward its
                    // bases, so a derived property hides a base property of the same name.
                    HashSet<string> foundList = new HashSet<string>();

                    while (t != null)
                    {
                        var properties = t.DeclaredProperties.Where(y => y.GetCustomAttribute<SnapShotMemberAttribute>(true) != null);

                        foreach (var propInfo in properties)
                        {
                            if (!foundList.Contains(propInfo.Name))
                            {
                                foundList.Add(propInfo.Name);

                                var attribute = propInfo.GetCustomAttribute<SnapShotMemberAttribute>(true);
                                // The key segment is the attribute's Name when it is not blank,
                                // otherwise the property name; for example, Name = "Qty" on a
                                // property Quantity gives "order.Qty" instead of "order.Quantity".
                                string propName = !string.IsNullOrWhiteSpace(attribute?.Name) ? attribute?.Name : propInfo.Name;

                                // True by default, and only while PropertiesToExpand is blank. The
                                // value is walked recursively, so a nested marked class
                                // contributes its own members, while an unmarked value falls into
                                // the type-based branch further down.
                                if (attribute.ExpandAllProperties == true)
                                {
                                    ExtractPropertiesDeepUsingAttributes(dict, location + "." + propName, propInfo.GetValue(x));
                                }
                                else
                                {
                                    // Values here are stored as leaf text. There is no primitive
                                    // test, so an int falls through to GetPropertyValue(value,
                                    // null) and is stored as its ToString.
                                    object value = propInfo.GetValue(x);

                                    if (value == null)
                                    {
                                        dict[location + "." + propName] = "[null]";
                                    }
                                    else if (value.GetType() == typeof(string) || value.GetType()?.GetTypeInfo()?.IsSubclassOf(typeof(Delegate)) == true)
                                    {
                                        dict[location + "." + propName] = value.ToString();
                                    }
                                    else if (value is IDictionary)
                                    {
                                        foreach (var key in (value as IDictionary).Keys)
                                        {
                                            if (!string.IsNullOrWhiteSpace(attribute.PropertiesToExpand))
                                            {
                                                // A list such as "Name, Size" is split on commas and
                                                // each part trimmed, giving keys "...[key].Name" and
                                                // "...[key].Size", each holding that property's
                                                // text.
                                                foreach (string expandPropName in attribute.PropertiesToExpand.Split(','))
                                                {
                                                    dict[$"{location}.{propName}[{key}].{expandPropName?.Trim()}"] = SnapShot.GetPropertyValue((value as IDictionary)[key], expandPropName?.Trim());
                                                }
                                            }
                                            else
                                            {
                                                dict[$"{location}.{propName}[{key}]"] = SnapShot.GetPropertyValue((value as IDictionary)[key], null);
                                            }
                                        }

                                        // The entry count gets its own key, so a change in size
                                        // shows up in the diff even when the entries it shares
                                        // with the other map are equal.
                                        dict[location + "." + propName + ".Count"] = (value as IDictionary).Count.ToString();
                                    }
                                    else if (value is IEnumerable)
                                    {
                                        int i = 0;
                                        foreach (var y in value as IEnumerable)
                                        {
                                            if (!string.IsNullOrWhiteSpace(attribute.PropertiesToExpand))
                                            {

                                                foreach (string expandPropName in attribute.PropertiesToExpand.Split(','))
                                                {
                                                    // The index is padded to two digits so items 00 to
                                                    // 99 sort in numeric order; from 100 on the index
                                                    // grows to three digits.
                                                    dict[location + "." + propName + "[" + i.ToString("00") + "]." + expandPropName?.Trim()] = SnapShot.GetPropertyValue(y, expandPropName?.Trim());
                                                }
                                            }
                                            else
                                            {
                                                dict[location + "." + propName + "[" + i.ToString("00") + "]"] = SnapShot.GetPropertyValue(y, null);
                                            }
                                            i++;
                                        }
                                        // i holds the number of items enumerated, because no count
                                        // is available on a plain IEnumerable.
                                        dict[location + "." + propName + ".Count"] = i.ToString();
                                    }
                                    else if (!string.IsNullOrWhiteSpace(attribute.PropertiesToExpand))
                                    {
                                        foreach (string expandPropName in attribute.PropertiesToExpand.Split(','))
                                        {
                                            // A single object with a list: one key per named
                                            // property, for example "order.Customer.Id".
                                            dict[location + "." + propName + "." + expandPropName?.Trim()] = SnapShot.GetPropertyValue(value, expandPropName?.Trim());
                                        }
                                    }
                                    else
                                    {
                                        dict[location + "." + propName] = SnapShot.GetPropertyValue(value, null);
                                    }
                                }
                            }
                        }
                        // Climbs to the base type so marked properties declared on base classes
                        // are collected too; the loop ends once BaseType returns null.
                        t = t.BaseType?.GetTypeInfo();
                    }
                    // No marked property anywhere in the chain, so the whole object is compared
                    // through its ToString instead.
                    if (foundList?.Count < 1)// None found, just save the "ToString()" to compare.
                    {

                        dict[location] = x.ToString();
                    }
                }

                else
                {
                    if (x.GetType() == typeof(string) || x.GetType()?.GetTypeInfo()?.IsSubclassOf(typeof(Delegate)) == true)
                    {
                        dict[location] = x.ToString();
                    }
                    else if (x is IDictionary)
                    {
                        foreach (var key in (x as IDictionary).Keys)
                        {
                            // The key is formatted with its ToString, so two keys with the same
                            // text map to one path and the later entry wins.
                            ExtractPropertiesDeepUsingAttributes(dict, $"{location}[{key}]", (x as IDictionary)[key]);
                        }
                        dict[location + ".Count"] = (x as IDictionary).Count.ToString();
                    }
                    else if (x is IEnumerable)
                    {
                        int i = 0;
                        foreach (var y in x as IEnumerable)
                        {
                            // Each element is walked in full, so marked classes inside a
                            // collection are expanded member by member.
                            ExtractPropertiesDeepUsingAttributes(dict, location + "[" + i.ToString("00") + "]", y);
                            i++;
                        }
                        dict[location + ".Count"] = i.ToString();
                    }
                    else if (t != null)
                    {
                        // Primitives, enums and unmarked classes are compared only through their
                        // ToString text.
                        dict[location] = x.ToString();
                    }
                }
            }
            else
            {
                dict[location] = "[null]";
            }
        }

        /// <summary>
        /// Looks up the named property with GetDeclaredProperty, starting at the runtime type and
        /// moving to each base type until it is found, and returns its value's text or "[null]". A
        /// blank name, or a name found on no type in the chain, falls back to obj.ToString(), so a
        /// misspelled entry in PropertiesToExpand yields the object's text rather than an error. A
        /// null obj gives "[null]".
        /// </summary>
        private static string GetPropertyValue(object obj, string property)
        {
            TypeInfo t1 = obj?.GetType()?.GetTypeInfo();

            property = property?.Trim();
            while (t1 != null && !string.IsNullOrWhiteSpace(property))
            {
                var propInfo = t1?.GetDeclaredProperty(property);
                if (propInfo != null)
                {
                    return propInfo.GetValue(obj)?.ToString() ?? "[null]";
                }
                t1 = t1.BaseType?.GetTypeInfo();
            }

            return obj?.ToString() ?? "[null]";
        }
    }

    /// <summary>
    /// Result of SnapShot.GetDiff. Added, Removed and Modified build new dictionaries from
    /// FullCompare on every read, so each read scans it in full, and editing a returned dictionary
    /// does not change FullCompare.
    /// </summary>
    public class SnapShotDiff
    {
        /// <summary>
        /// Item1 is the baseline value and Item2 the new one; null marks the side where the key is
        /// absent.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> FullCompare { get; } = new Dictionary<string, Tuple<string, string>>();


        public Dictionary<string, string> Added
        {
            get
            {
                Dictionary<string, string> addedDict = new Dictionary<string, string>();

                // Keys that exist only in the new state.
                foreach (var item in FullCompare.Where(x => x.Value.Item1 == null))
                {
                    addedDict.Add(item.Key, item.Value.Item2);
                }

                return addedDict;

            }
        }

        public Dictionary<string, string> Removed
        {
            get
            {
                Dictionary<string, string> removedDict = new Dictionary<string, string>();

                // Keys that exist only in the baseline.
                foreach (var item in FullCompare.Where(x => x.Value.Item2 == null))
                {
                    removedDict.Add(item.Key, item.Value.Item1);
                }

                return removedDict;
            }
        }

        public Dictionary<string, Tuple<string, string>> Modified
        {
            get
            {
                Dictionary<string, Tuple<string, string>> modifiedDict = new Dictionary<string, Tuple<string, string>>();

                // String inequality compares text. Added and removed keys also pass, since null
                // differs from any string: a pair (null, "5") shows up in both Added and Modified.
                // Keys whose text is unchanged are left out.
                foreach (var item in FullCompare.Where(x => x.Value.Item1 != x.Value.Item2))
                {
                    modifiedDict.Add(item.Key, item.Value);
                }

                return modifiedDict;
            }
        }
    }

    /// <summary>
    /// Marks a class whose SnapShotMember properties are walked instead of its ToString being
    /// taken.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class,
    AllowMultiple = false, Inherited = true)]
    public class SnapShotAttribute : Attribute
    {
    }
    /// <summary>
    /// Per-property settings read by ExtractPropertiesDeepUsingAttributes. Without it, the property
    /// is ignored on a marked class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property,
    AllowMultiple = false, Inherited = true)]
    public class SnapShotMemberAttribute : Attribute
    {
        /// <summary>
        /// Raw flag, set to true by the constructor; the getter also depends on PropertiesToExpand.
        /// </summary>
        private bool _ExpandAllProperties;

        public string Name { get; set; }
        public bool ExpandAllProperties
        {
            get
            {
                // A non-blank PropertiesToExpand switches full expansion off. For example, an
                // attribute with PropertiesToExpand = "Name" reads only Name even though the flag
                // stays true.
                return string.IsNullOrWhiteSpace(this.PropertiesToExpand) && _ExpandAllProperties;
            }

            set
            {
                if (value != _ExpandAllProperties)
                {
                    _ExpandAllProperties = value;
                }
            }
        }

        /// <summary>
        /// Comma-separated property names, each trimmed and read through GetPropertyValue. For a
        /// collection or dictionary, each item gets one key per listed name.
        /// </summary>
        public string PropertiesToExpand { get; set; }

        /// <summary>
        /// Defaults: the key uses the property name, and the value is expanded in full.
        /// </summary>
        public SnapShotMemberAttribute()
        {
            Name = null;
            _ExpandAllProperties = true;
            PropertiesToExpand = null;
        }

    }
}

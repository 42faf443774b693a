// Stand-in for the maker's common library (CommonCore): string values attached to enum fields.
// Only the members the library calls are here.
using System;
using System.Reflection;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore
{
    /// <summary>
    /// Attaches a string value to an enum field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringEnumValueAttribute : Attribute
    {
        public StringEnumValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>
    /// Reads the string values attached to enum fields.
    /// </summary>
    public static class StringEnum
    {
        /// <summary>
        /// Returns the <see cref="StringEnumValueAttribute"/> value of an enum field, or null when it
        /// has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (StringEnumValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringEnumValueAttribute));
            return attribute == null ? null : attribute.Value;
        }
    }
}

using System;
using System.ComponentModel;
using System.Reflection;

namespace DaldaRel.Data
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The [Description] text of an enum member, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}

/*
 * Converts enum values, parses names and reads DescriptionAttribute text, falling back to the
 * member name. GetItems turns an enum value into description/value pairs, taken either from the
 * flags set in that value or from every member of its type, and GetDescriptionInternal builds each
 * pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace MvcGallery3.Utils
{        
    public class EnumItem<T>
    {
        public string Description { get; set; }
        public T Value { get; set; }
    }

    public static class EnumExtensions
    {
        public static T As<T>(this Enum val)
        {
            Type type = val.GetType();
            object value = Enum.Parse(type, val.ToString());
            return (T) value;
        }

        /// <summary>
        /// Enum.Parse throws ArgumentException for an unknown name or for a T that is not an enum,
        /// since the struct constraint alone admits non-enum types.
        /// </summary>
        public static T Parse<T>(this string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), name);
        }

        public static string GetDescription(this Enum val)
        {
            var info = val.GetType().GetField(val.ToString());		
            // Falls back to the plain name when no DescriptionAttribute is present, or no single
            // field holds the value (combined flags, an undefined number).
            DescriptionAttribute[] attributes = info == null ? new DescriptionAttribute[0] : (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return (attributes.Length > 0)? attributes[0].Description: val.ToString();
        }

        public static IList<EnumItem<T>> GetItems<T>(this Enum enumeration, bool supportFlags = true)
        {
            var type = enumeration.GetType();			
            // Flag splitting stays on only when the caller allows it and the enum type carries
            // FlagsAttribute.
            supportFlags &= type.GetCustomAttributes(typeof(FlagsAttribute), true).Length > 0;
            var currentEnumValue = enumeration.ToString();
            // For flags, a value A | B prints as "A, B" and yields two items; otherwise every
            // defined member of the type is returned, whatever the current value.
            var enumValues = (supportFlags) ? currentEnumValue.Split(',') : Enum.GetValues(type);            
			var returnList = new List<EnumItem<T>>();            
			foreach (var value in enumValues)
            {
                object val = Enum.Parse(type, value.ToString());                
			    returnList.Add(GetDescriptionInternal<T>(val));
            }		
			return returnList;
        }

        private static EnumItem<T> GetDescriptionInternal<T>(object val)
        {
            var info = val.GetType().GetField(val.ToString());
            var attributes = info == null ? new DescriptionAttribute[0] : (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);
			var value = new EnumItem<T>() {
				Description = (attributes.Length > 0)? attributes[0].Description: val.ToString(),
				Value = (T) val
			};
			return value; 
        }
    }	
}

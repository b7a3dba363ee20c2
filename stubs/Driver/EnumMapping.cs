// Stand-in for the framework's plug-in/driver enum mapping ([Driver] attribute and converter): plain replacement, not the real framework.

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>Names the driver enum value that a plug-in enum member stands for.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DriverAttribute : Attribute
    {
        public DriverAttribute(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    /// <summary>
    /// Converts between a plug-in enum and a driver enum through the [Driver] attribute on each
    /// plug-in member. A plug-in value may also come as its number; a driver value converts to
    /// and from the driver enum's number too.
    /// </summary>
    public class EnumValueConverter<TPlugin, TDriver> : TypeConverter
        where TPlugin : struct, Enum
        where TDriver : struct, Enum
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(TDriver) || base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(TDriver) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(TDriver) && value != null)
            {
                return ToDriver(value is TPlugin plugin ? plugin : (TPlugin)Enum.ToObject(typeof(TPlugin), value));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is TDriver driver)
            {
                return FromDriver(driver);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public static TDriver ToDriver(TPlugin value)
        {
            var field = typeof(TPlugin).GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var driver = field?.GetCustomAttribute<DriverAttribute>();
            if (driver == null || !(driver.Value is TDriver result))
            {
                throw new ArgumentException($"{typeof(TPlugin).Name}.{value} has no [Driver] value of type {typeof(TDriver).Name}.");
            }

            return result;
        }

        public static TPlugin FromDriver(TDriver value)
        {
            var field = typeof(TPlugin).GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(member => Equals(member.GetCustomAttribute<DriverAttribute>()?.Value, value));
            if (field == null)
            {
                throw new ArgumentException($"No {typeof(TPlugin).Name} member maps to {typeof(TDriver).Name}.{value}.");
            }

            return (TPlugin)field.GetValue(null);
        }
    }
}

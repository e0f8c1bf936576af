/*
 * Type converter that turns an HTTP status code enum value into display text, using
 * HttpStatusCodeHelper for the full text and returning null for negative codes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace BrameVel.Spider.Helper
{
    //https://social.msdn.microsoft.com/Forums/vstudio/en-US/2b346db4-a79f-4387-aec2-8fb9793ce369/generic-enum-converter?forum=csharpgeneral
    public class StatusCodeConverter : EnumConverter
    {
        public StatusCodeConverter(Type type)
            :base(type)
        { }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var sc = (HttpStatusCode)(value);
            int intCode = (int)sc;
            // Example: a value cast from -1 gives intCode -1 and returns null, while 404 goes on
            // to the helper.
            if (intCode < 0)
            {
                return null;
            }

            return HttpStatusCodeHelper.GetStatusCodeTextFull(sc);
        }
    }
}

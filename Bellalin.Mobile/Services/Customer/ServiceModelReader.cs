using System;
using Bellalin.Mobile.Application.Support.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Customer
{
    /// <summary>
    /// Turns the insurer's JSON into the framework's models: "$type" names polymorphic members
    /// (see ModelTypeBinder). A member that does not fit its model (an unknown enum name, say) is
    /// logged and left at its default, so one odd value does not lose the whole customer.
    /// </summary>
    public static class ServiceModelReader
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            MetadataPropertyHandling = MetadataPropertyHandling.ReadAhead,
            SerializationBinder = new ModelTypeBinder(),
            NullValueHandling = NullValueHandling.Ignore,
            DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
            Error = (sender, args) =>
            {
                Logger.Log("Skipped " + args.ErrorContext.Path + ": " + args.ErrorContext.Error.Message, nameof(ServiceModelReader));
                args.ErrorContext.Handled = true;
            }
        });

        public static T Read<T>(JToken json)
        {
            if (json == null || json.Type == JTokenType.Null)
            {
                return default;
            }

            lock (Serializer)
            {
                return json.ToObject<T>(Serializer);
            }
        }
    }
}

using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace obrevex.protocol
{
    /// <summary>
    /// Shows the marked protocol classes in a property grid as expandable objects.
    /// </summary>
    public class CommonConverter : ExpandableObjectConverter
    {
    }

    /// <summary>
    /// (De)serializes T as a plain JSON object, so that the TypeConverter on T is not used for JSON.
    /// </summary>
    public class NoTypeConverterJsonConverter<T> : JsonConverter
    {
        private static readonly IContractResolver resolver = new NoTypeConverterContractResolver();

        private class NoTypeConverterContractResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type objectType)
            {
                if (typeof(T).IsAssignableFrom(objectType))
                {
                    var contract = CreateObjectContract(objectType);
                    contract.Converter = null;
                    return contract;
                }
                return base.CreateContract(objectType);
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return JsonSerializer.CreateDefault(new JsonSerializerSettings { ContractResolver = resolver }).Deserialize(reader, objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JsonSerializer.CreateDefault(new JsonSerializerSettings { ContractResolver = resolver }).Serialize(writer, value);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Serialization;

namespace Bellalin.Mobile.Services.Customer
{
    /// <summary>
    /// Reads the insurer's "$type" names, which are the models' simple class names (for example
    /// "MotorProduct", "HomeNewBusinessQuote"), as the framework's model classes in
    /// Bellalin.Mobile.Models. Writes them back the same way.
    /// </summary>
    public class ModelTypeBinder : ISerializationBinder
    {
        private const string ModelsNamespace = "Bellalin.Mobile.Models";

        private static readonly Lazy<IDictionary<string, Type>> ModelTypes = new Lazy<IDictionary<string, Type>>(FindModelTypes);

        public Type BindToType(string assemblyName, string typeName)
        {
            var simpleName = typeName?.Split('.').Last();
            if (simpleName != null && ModelTypes.Value.TryGetValue(simpleName, out var type))
            {
                return type;
            }

            throw new Newtonsoft.Json.JsonSerializationException("Unknown model type " + typeName);
        }

        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = null;
            typeName = serializedType.Name;
        }

        private static IDictionary<string, Type> FindModelTypes()
        {
            Type[] types;
            try
            {
                types = typeof(ModelTypeBinder).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            // A name used by more than one model class is left out: it cannot be told apart.
            return types
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.Namespace != null
                            && t.Namespace.StartsWith(ModelsNamespace, StringComparison.Ordinal))
                .GroupBy(t => t.Name)
                .Where(g => g.Count() == 1)
                .ToDictionary(g => g.Key, g => g.First());
        }
    }
}

// Stand-in for GraphQL.ObjectExtensions.GetPropertyValue(this object, string) from the package
// GraphQL: the versions served here have no one-argument form, and nothing else of GraphQL is used.
using System.Reflection;

namespace GraphQL
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns the value of the named public instance property, or null when there is none.
        /// </summary>
        public static object GetPropertyValue(this object obj, string propertyName)
        {
            PropertyInfo property = obj?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property?.GetValue(obj);
        }
    }
}

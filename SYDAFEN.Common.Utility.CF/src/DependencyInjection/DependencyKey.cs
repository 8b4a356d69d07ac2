/*
 * Pairs a Type with a string name; both are set in the constructor and stay publicly settable.
 */
namespace SYDAFEN.Common.Utility.DependencyInjection
{
    using System;

    public class DependencyKey
    {
        public DependencyKey(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Name { get; set; }

        public Type Type { get; set; }
    }
}

namespace SYDAFEN.Common.Utility.DependencyInjection
{
    /// <summary>
    /// Plain name/value holder. Nothing here checks the name against a real parameter.
    /// </summary>
    public class InjectorParameter
    {
        /// <summary>
        /// Constructs a KeyValue Pair used for dependency injection.
        /// </summary>
        /// <param name="name">The Name equating to the parameter name.</param>
        /// <param name="value">The corresponding value.</param>
        public InjectorParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets and Sets the Name. This should be equal to the parameter name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets and Sets the corresponding value.
        /// </summary>
        public object Value { get; set; }
    }
}

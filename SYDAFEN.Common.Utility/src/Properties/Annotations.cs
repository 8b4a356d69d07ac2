using System;

// ReSharper disable InconsistentNaming
namespace SYDAFEN.Common.Utility.Properties
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes,
    /// so the check for <c>null</c> is necessary before its usage.
    /// </summary>
    /// <example><code>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    ///   var p = Test();
    ///   var s = p.ToString();  // Warning: Possible 'System.NullReferenceException'
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>.
    /// </summary>
    /// <example><code>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the items of the marked collection could never be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemNotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the items of the marked collection could be <c>null</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Delegate)]
    public sealed class ItemCanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the marked method builds string by format pattern and (optional) arguments.
    /// Parameter, which contains format string, should be given in constructor. The format string
    /// should be in <see cref="string.Format(string,object[])"/> -like form
    /// </summary>
    /// <example><code>
    /// [StringFormatMethod("message")]
    /// public void ShowError(string message, params object[] args) { /* do something */ }
    /// public void Foo() {
    ///   ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <param name="formatParameterName">
        /// Specifies which parameter of an annotated method should be treated as format-string
        /// </param>
        public StringFormatMethodAttribute([NotNull] string formatParameterName)
        {
            // The name is stored as given; nothing here checks that it matches a parameter of the
            // annotated member. Like every attribute in this file, it only holds data and changes
            // no runtime behaviour. It matters only to tools that read it from metadata.
            FormatParameterName = formatParameterName;
        }

        /// <summary>
        /// The private setter fixes the value at construction. Each time the attribute is read from
        /// metadata, a new instance is built from the constructor argument.
        /// </summary>
        [NotNull]
        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// For a parameter that is expected to be one of the limited set of values.
    /// Specify fields of which type should be used as values for this parameter.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property,
        AllowMultiple = true)]
    public sealed class ValueProviderAttribute : Attribute
    {
        /// <summary>
        /// One name per instance. AllowMultiple on the class lets several providers be stacked on
        /// one member, and each carries its own name.
        /// </summary>
        public ValueProviderAttribute([NotNull] string name)
        {
            Name = name;
        }

        [NotNull]
        public string Name { get; private set; }
    }

    /// <summary>
    /// Indicates that the function argument should be a string constant (i.e., string
    /// literal in code), a field or property initialized at compile time, with a value being one of 
    /// expected ones for the consuming API. For example, a method accepting a header name returns
    /// the correct results only if it receives one of the known header names as the argument.
    /// The parameter values for expansion are taken from the specified type, which can be
    /// <list type="bullet">
    /// <item><description>string class (<see cref="string"/>) for constant expansion</description></item>
    /// <item><description>enum type for constant expansion</description></item>
    /// <item><description>
    /// a class or an interface, then it's treated as if the argument was passed into
    /// the specified parameter of <see cref="ValueProviderAttribute"/>. If multiple 
    /// <see cref="ValueProviderAttribute"/> are supplied, expansion is the union of all them.
    /// </description></item>
    /// <item><description>
    /// an array of any of the previous (either compile-time constant array initializer,
    /// or a parameterless method from the respective type returning that array), then
    /// the rule applies for each value in array. 
    /// </description></item>
    /// </list>
    /// </summary>
    /// <example><code>
    /// public void Foo([InvokerParameterName] String name) {
    ///	  switch (name) {
    ///	  	case NAME1:  //Warning: Expected "Action" name here
    ///   		break;
    ///	  	case "Action":  // Correct
    ///			break;
    ///	  }
    ///	}
    ///	
    ///	public void Bar() {
    /// 	Foo("Action"); // Correct
    ///     Foo(NAME1);  // Warning: Expected "Action" constant here
    ///	}
    ///	const string NAME1 = "Action";
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the method is contained in a type that implements
    /// <c>System.ComponentModel.INotifyPropertyChanged</c> interface and this method
    /// is used to notify that some property value changed.
    /// </summary>
    /// <remarks>
    /// The method should be non-static and conform to one of the supported signatures:
    /// <list>
    /// <item><description><c>NotifyChanged(string)</c></description></item>
    /// <item><description><c>NotifyChanged(params string[])</c></description></item>
    /// <item><description><c>NotifyChanged{T}(Expression{Func{T}})</c></description></item>
    /// <item><description>
    /// <c>NotifyChanged{T,U}(Expression{Func{T,U}})</c>
    /// </description></item>
    /// </list>
    /// </remarks>
    /// <example><code>
    /// [NotifyPropertyChangedInvocator]
    /// protected virtual void NotifyChanged(string propertyName) { ... }
    /// 
    /// string _name;
    /// 
    /// public string Name {
    ///   get { return _name; }
    ///   set { _name = value; NotifyChanged("LastName"); /* Warning */ }
    /// }
    /// </code>
    /// Examples of generated notifications:
    /// <list>
    /// <item><description><c>NotifyChanged("Property")</c></description></item>
    /// <item><description><c>NotifyChanged(() =&gt; Property)</c></description></item>
    /// <item><description>
    /// <c>NotifyChanged((VM x) =&gt; x.Property)</c> (<c>VM</c> has <c>Property</c>)
    /// </description></item>
    /// <item><description><c>NotifyChanged(new[] {"Prop1", "Prop2"})</c></description></item>
    /// </list>
    /// </example>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves ParameterName null. That is why the property is marked
        /// CanBeNull although the other constructor's argument is NotNull.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute() { }
        public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
        {
            ParameterName = parameterName;
        }

        /// <summary>
        /// Null whenever the parameterless constructor was used, so readers must check it before
        /// use.
        /// </summary>
        [CanBeNull]
        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// Describes dependency between method input and output.
    /// </summary>
    /// <remarks>
    /// <para>Function Definition Table syntax:</para>
    /// <list>
    /// <item><description>FDT      ::= FDTRow [;FDTRow]*</description></item>
    /// <item><description>FDTRow   ::= Input => Output | Output =>> Input</description></item>
    /// <item><description>Input    ::= ParameterName: Value [, Input]*</description></item>
    /// <item><description>Output   ::= [ParameterName: Value]* {halt|stop|void|nothing|Value}</description></item>
    /// <item><description>Value    ::= true | false | null | notnull | canbenull</description></item>
    /// </list> 
    /// If method has single input parameter, it's name could be omitted.<br/> 
    /// Using <c>halt</c> (or <c>void</c>/<c>nothing</c>, which is the same)
    /// for method output means that the methos doesn't return normally.<br/>
    /// <c>canbenull</c> annotation is only applicable for output parameters.<br/>
    /// You can use multiple <c>[ContractAnnotation]</c> for each FDT row,
    /// or use single attribute with rows separated by semicolon.<br/>
    /// </remarks>
    /// <example><code>
    /// [ContractAnnotation("=> halt")]
    /// public void TerminationMethod()
    /// 
    /// [ContractAnnotation("halt &lt;= condition: false")]
    /// public void Assert(bool condition, string text) // regular assertion method
    /// 
    /// [ContractAnnotation("s:null => true")]
    /// public bool IsNullOrEmpty(string s) // string.IsNullOrEmpty()
    /// 
    /// // A method that returns null if the parameter is null,
    /// // and not null if the parameter is not null
    /// [ContractAnnotation("null => null; notnull => notnull")]
    /// public object Transform(object data) 
    ///
    /// [ContractAnnotation("s:null=>false; =>true,result:notnull; =>false, result:null")]
    /// public bool TryParse(string s, out Person result)
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContractAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Chains to the two-argument form with forceFullStates false, so both spellings produce an
        /// identical attribute.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] string contract)
            : this(contract, false)
        {
        }

        public ContractAnnotationAttribute([NotNull] string contract, bool forceFullStates)
        {
            // The contract text is stored verbatim. Its row syntax is neither parsed nor validated
            // here, so a malformed string goes unnoticed by this code.
            Contract = contract;
            ForceFullStates = forceFullStates;
        }

        [NotNull]
        public string Contract { get; private set; }

        /// <summary>
        /// False unless it was set through the two-argument constructor.
        /// </summary>
        public bool ForceFullStates { get; private set; }
    }

    /// <summary>
    /// Indicates that marked element should be localized or not
    /// </summary>
    /// <example><code>
    /// [LocalizationRequiredAttribute(true)]
    /// public class Foo {
    ///   private string str = "my string"; // Warning: Localizable string
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Chains with true, so the bare attribute means localization is required, exactly as if
        /// true had been passed.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>
        /// Holds the constructor argument unchanged; the private setter keeps it fixed afterwards.
        /// </summary>
        public bool Required { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked type is custom implementation of equality operation.
    /// This annotation will disable inspections that relies on object equality, 
    /// for example resharper warns for 'a == b' expression.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
    }

    /// <summary>
    /// When applied to target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// NotNull on the parameter is advisory only; nothing here rejects a null base type.
        /// AllowMultiple on the class lets several required base types be listed, one per instance.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// Always holds exactly what was passed to the constructor.
        /// </summary>
        [NotNull]
        public Type BaseType { get; private set; }
    }
}
// ReSharper restore InconsistentNaming

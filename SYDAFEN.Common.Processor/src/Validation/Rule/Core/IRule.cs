namespace SYDAFEN.Common.Processor.Validation.Rule.Core
{
    /// <summary>
    /// Common type of the instance, list and property rules, so a validation can hold any of them.
    /// </summary>
    public interface IRule
    {
    }
}

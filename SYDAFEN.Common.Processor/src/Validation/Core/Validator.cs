/*
 * Runs business validation rules over a graph of self-tracking objects and reports each outcome as
 * a ValidationResult. The public Validate clears buffered remeasurement state and then walks the
 * graph recursively. At each object it fetches the rules for the object's runtime type, filters
 * them with MustRun, runs property, instance or list rules, and turns each RuleResult into a
 * formatted result that is always published and is also collected when it carries a message.
 * Results gathered earlier in the run can exclude later rules, so rule order matters. The
 * ValidatingTreeIsOut flag carries tree state from one visited object to the next, and ValidateAll
 * lasts for one public call only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Processor.Validation.Event.ValidationTime;
using SYDAFEN.Common.Processor.Validation.Formatting;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// Validator base system
    /// </summary>
    public class Validator : IValidator
    {
        #region IOC and Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Validator(IValidationOccurred validationOccurred, IGetProxyProvider getProxyProvider, IDataGlobal dataGlobal, IGlobal global, IValidationTime validationTime, IPropertiesProvider propertiesProvider, IDisplayProvider displayProvider, IValidationFormatterProvider validationFormatterProvider)
        {
            _validationOccurred = validationOccurred;
            _getProxyProvider = getProxyProvider;
            _dataGlobal = dataGlobal;
            _global = global;
            _validationTime = validationTime;
            _propertiesProvider = propertiesProvider;
            _displayProvider = displayProvider;
            _validationFormatterProvider = validationFormatterProvider;

            // Both the purpose copy and the validation provider are built from the site visit
            // filter argument at construction time; without a data global neither is created.
            if (_dataGlobal != null)
            {
                _validationPurpose = new SiteVisitFilterArgument(_dataGlobal.SiteVisitFilterArgument);
                _validationProvider = new ValidationProvider(_dataGlobal.SiteVisitFilterArgument);
            }
        }
        #endregion

        #region Fields
        private readonly IDataGlobal _dataGlobal;
        private readonly IDisplayProvider _displayProvider;
        private readonly IGetProxyProvider _getProxyProvider;
        private readonly IGlobal _global;
        private readonly IPropertiesProvider _propertiesProvider;
        private readonly IValidationFormatterProvider _validationFormatterProvider;
        private readonly IValidationOccurred _validationOccurred;
        private readonly IValidationTime _validationTime;
        /// <summary>
        /// Built on first use by DefaultValidationFormatter.
        /// </summary>
        private IValidationFormatter _defaultValidationFormatter;
        /// <summary>
        /// Resolved on first use by ValidationClassProvider.
        /// </summary>
        private IValidationClassProvider _validationClassProvider;
        private readonly IValidationProvider _validationProvider;
        /// <summary>
        /// Set by MustRun from the tree detail it most recently approved. It stays set across later
        /// objects until another tree is approved, and while it is true MustRun blocks loss
        /// indicator, damage and log assessment rules.
        /// </summary>
        private bool ValidatingTreeIsOut;
        /// <summary>
        /// Id of the tree detail that most recently set ValidatingTreeIsOut.
        /// </summary>
        private Guid ValidatingTreeMeasurementId;
        private SiteVisitFilterArgument _validationPurpose;
        #endregion

        #region Methods
        /// <summary>
        /// this method is simulate static constructor; it should be called from all derived classes that uses metadata - until they are ready to have the logic migrated downstream.
        /// </summary>
        private void InitMetadata()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Creates a ValidationFormatter on first access and reuses it afterwards; it is the
        /// fallback when no formatter is registered for a validation id.
        /// </summary>
        private IValidationFormatter DefaultValidationFormatter => _defaultValidationFormatter ?? (_defaultValidationFormatter = new ValidationFormatter());

        /// <summary>
        /// Callback notified with the validation id and instance before each rule runs.
        /// </summary>
        public ValidatorProgress ValidatorFeedback { get; set; }

        /// <summary>
        /// When set to true, it forces all data items that are BVR targets to validate.
        /// </summary>
        public virtual bool ValidateAll { get; set; }

        /// <summary>
        /// The provider is resolved from the injector on first access, so IValidationClassProvider
        /// must be registered before a rule result arrives with no instance type.
        /// </summary>
        private IValidationClassProvider ValidationClassProvider => _validationClassProvider ?? (_validationClassProvider = Injector.Resolve<IValidationClassProvider>());

        //To update on client sides the BVRs that are valid for non ennhanced aux plots
        public static string[] AuxPlotNonEnhancedTreeAllowedBvrs = new[] { "BR183", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR228.1", "BR037", "BR233", "BR231", "BR247", "BR689", "BR241", "BR236", "BR201", "BR244", "BR100.1", "BR100.2", "BR190.1", "BR093.2", "BR065.1" };
        //To update on client sides the BVRs that are valid for sample or remeasured aux plots are here
        public static string[] AuxPlotSampleTreeAllowedBvrs = new[] {"BR183", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR228.1", "BR037", "BR233", "BR231", "BR247", "BR689", "BR241", "BR236", "BR201", "BR244", "BR100.1", "BR100.2", "BR190.1", "BR267", "BR093.2", "BR1022", "BR267", "BR198.5", "BR198.2", "BR199.1", "BR198.3", "BR198.7", "BR198.4", "BR198.9", "BR197", "BR198.6", "BR198.8", "BR238", "BR239", "BR267", "BR3182", "BR275", "BR274", "BR065.1", "BR065.3", "BR065.4", "BR065.5", "BR065.8", "BR065.6", "BR065.7", "BR065.9", "BR3185" };

        //To update on client sides the BVRs that valid dependig on the anomaly selected on the tree detail form.
        public static Dictionary<string, List<string>> TreeModeAllowedBvrs = new Dictionary<string, List<string>>
        {
            { "F", new List<string>
                {
                    "BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201", "BR231", "BR236"
                }
            },
            { "N", new List<string>
                {
                    "BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201"
                }
            },
            { "H", new List<string>
                    {
                    "BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201"
                    }
            },
            { "D", new List<string>
                {
                "BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR636", "BR190.1", "BR3193", "BR190.2", "BR201"}
            }
        };

        //To update on client sides the BRVs that valid on a tree on ENF or PREF plot that is out of the IPlot limits
        public static string[] OutNonZTreeAllowedBvrs = new[] { "BR183", "BR231", "BR236", "BR201", "BR190.1", "BR190.2", "BR201" };

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads a property by name through the proxy registered for the given type. Enumerable
        /// instances return null without touching the proxy, so callers that cast to Guid? get null
        /// for lists.
        /// </summary>
        private object GetPropertyValue(object instance, Type type, string propertyName)
        {
            if (Reflector.IsIEnumerable(instance))
                return null;
            return _getProxyProvider[type].Invoke(instance, propertyName);
        }

        /// <summary>
        /// Internals the process rule result.
        /// </summary>
        /// <param name="ruleResult">The rule result.</param>
        /// <param name="validation">The validation.</param>
        /// <param name="list">The list.</param>
        /// <param name="instance"></param>
        /// <param name="property">The property.</param>
        /// <param name="validationResults"></param>
        private void InnerProcessRuleResult(RuleResult ruleResult, BaseValidation validation, IEnumerable<ISelfTracking> list, ISelfTracking instance, object property, ICollection<ValidationResult> validationResults)
        {
            // A null rule result gives a null message, which the branch below treats as a pass.
            string message = ruleResult?.Message;

            // A rule can point its result at a different object. Assigning the type changes the
            // shared validation object, so that type stays in place for later results of the same
            // rule.
            if (ruleResult?.Instance != null)
            {
                instance = ruleResult.Instance;
                validation.InstanceType = instance.GetType();
            }

            // When neither the rule nor an earlier result supplied a type, the class provider maps
            // the validation id to one.
            if (validation.InstanceType == null)
                validation.InstanceType = ValidationClassProvider.Get(validation.ValidationId);

            //get instance id if provided
            var id = (string.IsNullOrEmpty(validation.IdPropertyName) || (validation.ViewName.IsNullOrWhiteSpace() && (validation.ViewNameFunc == null)))
                ? null
                : (Guid?)GetPropertyValue(instance, instance.GetType(), validation.IdPropertyName);

            // A missing id becomes Guid.Empty. SiteVisitId is read with .Value, so a site visit id
            // must be set, otherwise the nullable throws InvalidOperationException.
            var validationResult = new ValidationResult(validation, instance, id ?? Guid.Empty, _global.SiteVisitId.Value, message);

            // A non-empty message means the rule failed; it is formatted and may be collected.
            if (!string.IsNullOrEmpty(message))
            {
                // A formatter registered for this validation id takes priority; otherwise the
                // shared default formatter is used.
                var formatter = _validationFormatterProvider.IsRegistered(validation.ValidationId) ? _validationFormatterProvider[validation.ValidationId] : DefaultValidationFormatter;
                if (formatter != null)
                    validationResult.Message = formatter.Format(_displayProvider, _propertiesProvider, message, validation, list, instance, property);

                // Only reached with a message, so ruleResult is non-null here.
                if (ruleResult.Properties != null)
                    validationResult.Properties = ruleResult.Properties;

                validationResult.QualityAssuranceScore = ruleResult.QualityAssuranceScore;

                //Only want to register and display saved validation results and will realize too late in the validation cycle if the tree is unsaved (too late meaning the validation results object has already been created and displayed)
                if (validationResult.InstanceType != null) //i.e. tree is saved
                    validationResults.Add(validationResult);
                else
                    validationResult.ErrorType = ErrorType.None; //suppress errors on unsaved trees
            }
            else
                validationResult.ErrorType = ErrorType.None;

            // Every result is published, including passes marked ErrorType.None. Only failures
            // with a known instance type go into validationResults.
            _validationOccurred.Publish(validationResult);
        }

        /// <summary>
        /// Decides whether a rule runs for an instance. First it checks broad triggers. Failing
        /// those, it matches the rule's properties against the instance's change tracking. Last,
        /// tree state and allow-lists can veto. Example: an instance rule on "Height", where only
        /// UpdatedFields["Diameter"] changed and nothing was created, updated or deleted on Height,
        /// does not run; a change to "Height" makes it run.
        /// </summary>
        private bool MustRun(ISelfTracking instance, BaseValidation validation)
        {
            IIdSelfTracking idInstance = instance as IIdSelfTracking;

            // Broad triggers are a forced full run, an explicit flag, a new object, or a global
            // result for the same instance id whose exclude ids share at least one id with this
            // rule's exclude ids.
            var mustRun = ValidateAll || instance.MustValidate || instance.IsNew ||
                (idInstance != null && _global.ValidationResults.Any(vr => (vr.InstanceId == idInstance.Id) &&
                                                //if an intersection yields any validation id then exclude the rule from being run
                                                vr.ExcludeValidationIds
                    .Join(validation.ExcludeValidationIds, vrEvid => vrEvid, vEvid => vEvid, (vrEvid, vEvid) => vEvid)

                .Any()));

            if (!mustRun)
            {
                // A property rule runs only when its property appears among the updated field keys
                // or the updated child properties.
                if (validation.Type == ValidationType.Property)
                {
                    var propertyValidation = (PropertyValidation)validation;
                    mustRun = instance.MustValidate || instance.UpdatedFields.Keys.Any(updatedProperty => propertyValidation.Property == updatedProperty) || instance.Updated.Any(updatedProperty => propertyValidation.Property == updatedProperty.Property);
                }
                else
                {
                    // Other rule types first need some change on the instance.
                    mustRun = instance.MustValidate || instance.HasAdded || instance.HasRemoved || instance.HasUpdated || instance.HasUpdatedFields || instance.IsDirty;

                    if (mustRun)
                    {
                        // A rule with no property list is not narrowed further by property.
                        var checkProperties = validation.Properties.Any();

                        if (validation.Type == ValidationType.Instance)
                        {
                            if (!Reflector.IsIEnumerable(instance))
                            {
                                var instanceValidation = (InstanceValidation)validation;
                                // Skipped only when the rule lists properties and none of them
                                // appear among updated fields, updated children or created
                                // children. A deleted child on a listed property always forces a
                                // run.
                                mustRun = !(!instance.MustValidate && checkProperties && !instance.UpdatedFields.Keys.Join(instanceValidation.Properties, updatedProperty => updatedProperty, property => property, (updatedProperty, property) => property).Any()
                                                                                 && !instance.Updated.Select(updated => updated.Property).Join(instanceValidation.Properties, updatedProperty => updatedProperty, property => property, (updatedProperty, property) => property).Any()
                                                                                 && !instance.Created.Select(created => created.Property).Join(instanceValidation.Properties, updatedProperty => updatedProperty, property => property, (updatedProperty, property) => property).Any())
                                         || instance.Deleted.Select(deleted => deleted.Property).Join(instanceValidation.Properties, updatedProperty => updatedProperty, property => property, (updatedProperty, property) => property).Any();
                            }
                        }
                        else // ListValidation
                        {
                            // A list rule runs on creation, update, add or remove, when it lists
                            // no properties, or when any property changed inside the updated items
                            // matches one of its properties.
                            mustRun = instance.MustValidate || instance.HasCreated || instance.HasUpdated || !checkProperties || instance.HasAdded || instance.HasRemoved || instance.Updated.SelectMany(updated => updated.Updated).Select(update => update.Property).Distinct().Concat(instance.Updated.SelectMany(updated => updated.UpdatedFields.Keys).Distinct()).Join(validation.Properties, updatedProperty => updatedProperty, validationProperty => validationProperty, (updatedProperty, validationProperty) => validationProperty).Any();
                        }
                    }
                }
            }

            // Vetoes apply only to rules that already passed the checks above.
            if(mustRun)
            {
                if (ValidatingTreeIsOut)
                {
                    // A tree that is out of plot and not a sample tree suppresses rules on its
                    // loss indicators, damages and log assessments.
                    if (instance is TreeLossIndicatorVm || instance is TreeDamage || instance is LogAssessment)
                        mustRun = false;
                }

                TreeDetailVm tree;
                // A tree detail refreshes the shared out-of-plot state, and then one allow-list,
                // chosen in priority order, decides the rule.
                if ((tree = instance as TreeDetailVm) != null)
                {
                    // Example: IsOutOfPlot true with IsOutOfPlotSampleTree false gives true.
                    ValidatingTreeIsOut = tree.IsOutOfPlot.IsTrue() && !tree.IsOutOfPlotSampleTree;
                    ValidatingTreeMeasurementId = tree.Id;
                    
                    // A non-TM plot using the sample tree flag takes priority over the out-of-plot
                    // list.
                    if(tree.PlotMeasurementType != PlotMeasurementType.TM && tree.IsSampleTreeFlagUsed)
                        mustRun = AuxPlotSampleTreeAllowedBvrs.Contains(validation.ValidationId);
                    else if(ValidatingTreeIsOut)
                        mustRun = OutNonZTreeAllowedBvrs.Contains(validation.ValidationId);
                    else if (!tree.MeasurementAnomaly.IsNullOrEmpty())
                        mustRun = !TreeModeAllowedBvrs.ContainsKey(tree.MeasurementAnomaly) || TreeModeAllowedBvrs[tree.MeasurementAnomaly].Contains(validation.ValidationId);
                    else if(tree.IsUnenhancedAuxPlotTree())
                        mustRun = AuxPlotNonEnhancedTreeAllowedBvrs.Contains(validation.ValidationId);
                }
            }
            
            return mustRun;
        }

        /// <summary>
        /// Processes the rule result.
        /// </summary>
        /// <param name="ruleResult">The rule result.</param>
        /// <param name="validation">The validation.</param>
        /// <param name="list">The list.</param>
        /// <param name="instance"></param>
        /// <param name="property">The property.</param>
        /// <param name="validationResults"></param>
        private void ProcessRuleResult(RuleResult ruleResult, BaseValidation validation, IEnumerable<ISelfTracking> list, ISelfTracking instance, object property, ICollection<ValidationResult> validationResults)
        {
            // A composite result is processed child by child and the parent's own message is
            // ignored. Otherwise the result, even a null one, is processed as a single result.
            if (ruleResult != null && ruleResult.RuleResults != null && ruleResult.RuleResults.Any())
                ruleResult.RuleResults.ForEach(result => InnerProcessRuleResult(result, validation, list, instance, property, validationResults));
            else
                InnerProcessRuleResult(ruleResult, validation, list, instance, property, validationResults);
        }



        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="validationResults">The validation results.</param>
        /// <returns>Returns instance has passed validation.</returns>
        private bool Validate(ISelfTracking instance, ICollection<ValidationResult> validationResults)
        {
            // A null instance, or one not flagged for validation when ValidateAll is off, counts
            // as passing without running any rule.
            var validated = true;
            if (instance != null && (instance.ItemInTreeMustValidate() || ValidateAll))
            {
                // Marks the start of this validation pass.
                _validationTime.Set();
                // Without a caller collection, results go into a local list that the caller never
                // sees.
                if (validationResults == null)
                    validationResults = new List<ValidationResult>();

                var argument = _dataGlobal.SiteVisitFilterArgument ;

                Validate(argument, instance , validationResults);

                //would have used hasvalidationerror (no way to set that property within this class w/o reflection since it is calculaated) but
                //this method is also called by ViewValidator.Validate(ISelfTracking)
                validated = validationResults.All(validationResult => validationResult.ErrorType != ErrorType.Error);
            }

            // False when any collected result, including any already in the caller's collection,
            // is an error.
            return validated;
        }

        /// <summary>
        /// Elapsed milliseconds since start, measured on the local clock.
        /// </summary>
        public static double Timespan(DateTime start)
        {
            return (DateTime.Now - start).TotalMilliseconds;
        }

        /// <summary>
        /// Validates the specified validation.
        /// </summary>
        /// <param name="validation">The validation.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="property">The property.</param>
        /// <param name="validationResults"></param>
        private void Validate(BaseValidation validation, ISelfTracking instance, object property, ICollection<ValidationResult> validationResults)
        {
            // Rules excluded by results already gathered in this run are skipped entirely.
            if (!ValidationExcluded(instance, validation, validationResults))
            {
                try
                {

                    var start = DateTime.Now;
                    RuleResult ruleResult = null;
                    switch (validation.Type)
                    {
                        case ValidationType.Property:

                            var propertyValidation = (PropertyValidation)validation;

                            // Property rules receive the property value read by the caller.
                            ruleResult = propertyValidation.Rule.Validate(propertyValidation, instance, property);
                            ValidationLog($"{validation.ValidationId},{Timespan(start)},{validation.Type} instance property {property}", instance);

                            ProcessRuleResult(ruleResult, validation, null, instance, property, validationResults);
                            break;
                        case ValidationType.Instance:

                            var instanceValidation = (InstanceValidation)validation;

                            ruleResult = instanceValidation.Rule.Validate(instanceValidation, instance);

                            ValidationLog($"{validation.ValidationId},{Timespan(start)},{validation.Type} instance", instance);

                            ProcessRuleResult(ruleResult, validation, null, instance, property, validationResults);
                            break;
                        case ValidationType.List:
                            var listValidation = (ListValidation)validation;

                            // List rules expect an enumerable instance. If it is not one, the cast
                            // throws and the catch below logs the error.
                            var list = ((IEnumerable)instance).Cast<ISelfTracking>().ToList();
                            ValidationLog($"na,0,looping BVR {validation.ValidationId} {validation.Type} instance vs list", instance);
                            // Each item is validated against the whole list, and each item gets
                            // its own result.
                            list.ForEach(item =>
                                {
                                    start = DateTime.Now;
                                    ruleResult = listValidation.Rule.Validate(listValidation, list, item);

                                    // Results from NoOpListRule are discarded, so that rule never
                                    // publishes anything.
                                    if (listValidation.Rule.GetType() != typeof(NoOpListRule))
                                    {
                                        ValidationLog($"{validation.ValidationId},{Timespan(start)},instance vs list not NoOpListRule", instance);

                                        ProcessRuleResult(ruleResult, validation, list, item, property, validationResults);
                                    }
                                }
                            );
                            break;
                    }
                }
                catch (Exception ex)
                {

                    // A failing rule is logged and swallowed, so the remaining rules still run.
                    // The message identifies trees, loss indicators and damages; other types get
                    // an empty identification.
                    string instanceIdentification = string.Empty;
                    if (instance is TreeDetailVm)
                    {
                        instanceIdentification = $"Tree {(instance as TreeDetailVm).Number}";
                    }
                    else if (instance is TreeLossIndicatorVm)
                    {
                        // The owning tree is found in the global tree list by measurement id; "?"
                        // is shown when it is not found.
                        TreeDetailVm tree = _global.TreeDetails.FirstOrDefault(t => t.Id == (instance as TreeLossIndicatorVm).TreeMeasurementId);
                        instanceIdentification = $"Tree {(tree == null ? "?" : tree.Number.ToString())}, Loss {(instance as TreeLossIndicatorVm).Code}";
                    }
                    else if (instance is TreeDamage)
                    {
                        TreeDetailVm tree = _global.TreeDetails.FirstOrDefault(t => t.Id == (instance as TreeDamage).TreeMeasurementId);
                        instanceIdentification = $"Tree {(tree == null ? "?" : tree.Number.ToString())}, damage {(instance as TreeDamage).SequenceNumber} {(instance as TreeDamage).DamageAgent}";
                    }

                    Log.Error($"Error in {validation.Type} Validation:{validation.ValidationId} Rule:{validation.BaseRule.GetType().FullName} {instanceIdentification}", ex);
                }
            }
        }

        public static void ValidationLog(string msg, ISelfTracking instance = null)
        {
        }

        /// <summary>
        /// Resets the validator for site visit.
        /// </summary>
        public void ResetValidatorForSiteVisit()
        {
            // The provider decides whether the filter argument differs from the one it was built
            // with and resets only in that case.
            _validationProvider.ResetIfFilterChanged(_dataGlobal.SiteVisitFilterArgument);
            Log.Debug("Clearing BVR buffer.");
        }

        /// <summary>
        /// Validates and determines if it is necessary based on the level of the supplied instance (list, collection, instance).
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="validationResults"></param>
        private void Validate(SiteVisitFilterArgument filterArgument, ISelfTracking instance, ICollection<ValidationResult> validationResults)
        {
            // Recursive core: runs the applicable rules for this object, then descends into
            // changed and flagged children.
            if (instance != null && (instance.ItemInTreeMustValidate() || ValidateAll))
            {
                var type = instance.GetType();
                // Rules are fetched for the runtime type using the global filter argument, not the
                // filterArgument parameter. That parameter is only passed down the recursion.
                var validations = _validationProvider.Validations(type, _dataGlobal.SiteVisitFilterArgument);

                if (validations.Any())
                {
                    ValidationLog($"na,0,Looping {validations.Count()} validations for {type}", null);
                    validations.ForEach(validation =>
                        {
                            if (MustRun(instance, validation))
                            {
                                // The feedback callback fires before each rule that passed
                                // MustRun.
                                if (ValidatorFeedback != null)
                                    ValidatorFeedback(validation.ValidationId, instance);
                                if (validation.Type == ValidationType.Property)
                                {
                                    var propertyValidation = (PropertyValidation)validation;
                                    var propertyValue = GetPropertyValue(instance, type, propertyValidation.Property);
                                    var value = propertyValue as ISelfTracking;
                                    // When the property holds a single self-tracking object, that
                                    // object is validated with its own type's rules instead of
                                    // running this property rule. Other values, including
                                    // collections, go to the property rule.
                                    if (value != null && !Reflector.IsIEnumerable(value))
                                        Validate(filterArgument, value, validationResults); //Instance of this object being validated
                                    else
                                        Validate(validation, instance, propertyValue, validationResults); //subordinate object being validated
                                }
                                else
                                {   //any other validation type
                                    Validate(validation, instance, null, validationResults);
                                }
                            }
                        });
                    ValidationLog($"na,0,End Looping", null);
                }

                ValidationLog($"na,0,Validating updated instance items.", instance);
                // Updated children are visited first and created children next. Remaining
                // self-tracking children are visited only if they need validation and appeared in
                // neither list, so no child is visited twice from here.
                instance.Updated.ForEach(updated => Validate(filterArgument, updated, validationResults));
                ValidationLog($"na,0,Validating created instance items.", instance);
                instance.Created.ForEach(created => Validate(filterArgument, created, validationResults));
                ValidationLog($"na,0,Validating must update instance items.", instance);
                instance.SelfTrackingChildren.Except(instance.Updated).Except(instance.Created).Where(item => item.ItemInTreeMustValidate()).ForEach(child => Validate(filterArgument, child, validationResults));

                // For a collection instance, flagged items that are neither updated nor created
                // are validated as well.
                var list = instance as IEnumerable;
                if (list != null)
                {
                    var mustValidateAs = list.Cast<ISelfTracking>().Except(instance.Updated).Except(instance.Created).Where(selfTracking => selfTracking.ItemInTreeMustValidate()).ToList();

                    ValidationLog($"na,0,Validating must update instance as list items.", instance);
                    mustValidateAs.ForEach(mustValidate => Validate(filterArgument, mustValidate, validationResults));
                }

                // Cleared after the children are processed, so the object is not revalidated
                // unless it is flagged or changed again.
                instance.MustValidate = false;
                // A full garbage collection is forced at every level of the recursion.
                GC.Collect();
            }
        }

        /// <summary>
        /// True when a result already collected in this run has an id in this rule's exclude list,
        /// limited to results for the same instance when that instance has an Id. Example: with
        /// exclude ids {"BR183"} and a BR183 result for tree A, the rule is skipped for A and still
        /// runs for tree B. Enumerable instances have no readable Id, so any match excludes them.
        /// </summary>
        private bool ValidationExcluded(ISelfTracking instance, ValidationData validation, IEnumerable<ValidationResult> validationResults)
        {
            var excludedList = validationResults.Join(validation.ExcludeValidationIds, validationResult => validationResult.ValidationId, excludeId => excludeId, (validationResult, excludeId) => validationResult).ToList();
            var excluded = excludedList.Any();

            if (excluded)
            {
                // GetPropertyValue returns a boxed Guid or null, so the cast to Guid? holds.
                var id = (Guid?)GetPropertyValue(instance, instance.GetType(), "Id");

                if (id != null)
                {
                    excludedList = excludedList.Where(vr => vr.InstanceId == id).ToList();
                    excluded = excludedList.Any() || validation.ExcludeValidationIds.Join(excludedList.Select(vr => vr.ValidationId).Distinct(), dataId => dataId, resultId => resultId, (dataId, resultId) => resultId).Any();
                }
            }

            return excluded;
        }

        private void ResetBufferedStuff()
        {
            // Clears state that RemeasureInstanceRule buffers statically between calls.
            RemeasureInstanceRule.Reset();
        }

        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>Returns instance has passed validation.</returns>
        public bool Validate(ISelfTracking instance)
        {
            // Reset before and after the run so buffered remeasurement state does not leak between
            // calls.
            ResetBufferedStuff();

            var validationResults = new List<ValidationResult>();
            // A null instance reports success without running any rule.
            var validating = instance == null || Validate(instance, validationResults);

            //Custom collection validation where
            if (instance is ISelfTrackingCollection<AccessNote> selfTrackingCollection)
            {
                // An AccessNote collection gets an extra required check: an empty collection
                // produces the failure message and a non-empty one publishes a passing result. The
                // check runs after the return value was computed, so it never changes that value.
                ProcessRuleResult(new RuleResult { Instance = instance, Message =  selfTrackingCollection.Any() ? null : "cannot be empty." }, AccessNoteListValidationMetadata.AccessNotesRequiredBr(), null, null, null, validationResults);
            }

            // A forced full run applies to this call only.
            ValidateAll = false;
            ResetBufferedStuff();
            return validating;
        }
        #endregion

    }
}

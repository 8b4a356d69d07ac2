/*
 * Runs business-rule validations over a self-tracking object graph and collects and publishes the
 * findings. The public Validate clears the remeasurement rule's buffer and walks the instance
 * recursively. At each object it asks the validation provider for the validations registered for
 * that runtime type, filters them through MustRun, and runs the rule chosen by the validation
 * kind: property, instance or list. Rule results are expanded, formatted, added to the caller's
 * list and published. State lives on between objects: ValidatingTreeIsOut, set when a tree detail
 * passes MustRun, suppresses later loss, damage and log checks. ValidateAll is cleared at the end
 * of every public call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Validation.Event.Validation;
using SYDAFEN.Common.Processor.Validation.Event.ValidationTime;
using SYDAFEN.Common.Processor.Validation.Formatting;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.Remeasurement;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Core
{
    /// <summary>
    /// Validator.
    /// </summary>
    public class Validator : IValidator
    {
        /// <summary>
        /// AuxPlotNonEnhancedTreeAllowedBvrs.
        /// </summary>
        public static string[] AuxPlotNonEnhancedTreeAllowedBvrs = 
        {
            "BR183", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR228.1", "BR037", "BR233", "BR231", "BR247", "BR689",
            "BR241", "BR236", "BR201", "BR244", "BR100.1", "BR100.2", "BR190.1", "BR093.2",
            "BR065.1"
        };

        /// <summary>
        /// AuxPlotSampleTreeAllowedBvrs.
        /// </summary>
        public static string[] AuxPlotSampleTreeAllowedBvrs =
        {
            "BR183", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR228.1", "BR037", "BR233", "BR231", "BR247",
            "BR689", "BR241", "BR236", "BR201", "BR244", "BR100.1", "BR100.2", "BR190.1",
            "BR267", "BR093.2", "BR1022", "BR267", "BR198.5", "BR198.2", "BR199.1", "BR198.3",
            "BR198.7", "BR198.4", "BR198.9", "BR197", "BR198.6", "BR198.8", "BR238", "BR239", "BR267",
            "BR3182", "BR275", "BR274",
            "BR065.1","BR065.3", "BR065.4", "BR065.5", "BR065.8", "BR065.6", "BR065.7", "BR065.9",

            //South
            "BR3185"
        };

        /// <summary>
        /// TreeModeAllowedBvrs.
        /// </summary>
        public static Dictionary<string, List<string>> TreeModeAllowedBvrs = new Dictionary<string, List<string>>()
        {
            {"F", new List<string>{"BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201", "BR231", "BR236"} },
            {"N", new List<string>{"BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201"} },
            {"H", new List<string>{"BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR190.1", "BR190.2", "BR201"} },
            {"D", new List<string>{"BR183", "BR189", "BR189.1", "BR690.1", "BR001.1", "BR231", "BR236", "BR190", "BR194", "BR636", "BR190.1", "BR3193", "BR190.2", "BR201"} }
        };
        /// <summary>
        /// OutNonZTreeAllowedBvrs.
        /// </summary>
        public static string[] OutNonZTreeAllowedBvrs = { "BR183", "BR231", "BR236", "BR201", "BR190.1", "BR190.2", "BR201" };

        /// <summary>
        /// Supplies the current site visit filter argument, which is read on every walk; the
        /// constructor also uses it to build the validation provider.
        /// </summary>
        private readonly IDataGlobal _dataGlobal;
        /// <summary>
        /// Passed through to the message formatter together with the properties provider.
        /// </summary>
        private readonly IDisplayProvider _displayProvider;
        /// <summary>
        /// Indexed by runtime type to read a named property from an instance; see GetPropertyValue.
        /// </summary>
        private readonly IGetProxyProvider _getProxyProvider;
        /// <summary>
        /// Supplies the site visit id stamped on every result, earlier validation results used by
        /// MustRun, and tree details used to label logged errors.
        /// </summary>
        private readonly IGlobal _global;
        private readonly IPropertiesProvider _propertiesProvider;

        /// <summary>
        /// Looks up a formatter registered for a ValidationId; unregistered ids fall back to
        /// DefaultValidationFormatter.
        /// </summary>
        private readonly IValidationFormatterProvider _validationFormatterProvider;
        /// <summary>
        /// Receives every processed result through Publish, whether or not it was added to the
        /// result list.
        /// </summary>
        private readonly IValidationOccurred _validationOccurred;        
        /// <summary>
        /// Its Set is called once per flagged instance, before any of that instance's rules run.
        /// </summary>
        private readonly IValidationTime _validationTime;

        /// <summary>
        /// Created on first use by the DefaultValidationFormatter property; only read through that
        /// property.
        /// </summary>
        private IValidationFormatter _defaultValidationFormatter;

        /// <summary>
        /// Resolved lazily from the injector on first use, not through the constructor.
        /// </summary>
        private IValidationClassProvider _validationClassProvider;
        /// <summary>
        /// Assigned only in the constructor and only when dataGlobal is non-null, so walking and
        /// ResetValidatorForSiteVisit need a non-null dataGlobal.
        /// </summary>
        private readonly IValidationProvider _validationProvider;

        /// <summary> ValidatingTreeIsOut </summary>
        private bool ValidatingTreeIsOut = false;

        /// <summary> ValidatingTreeMeasurementId </summary>
        private Guid ValidatingTreeMeasurementId;

        /// <summary>
        /// Built in the constructor from the filter argument current at that time.
        /// </summary>
        private SiteVisitFilterArgument _validationPurpose;

        /// <summary>
        /// Validator constructor.
        /// </summary>
        /// <param name="validationOccurred"></param>
        /// <param name="getProxyProvider"></param>
        /// <param name="dataGlobal"></param>
        /// <param name="global"></param>
        /// <param name="validationTime"></param>
        /// <param name="propertiesProvider"></param>
        /// <param name="displayProvider"></param>
        /// <param name="validationFormatterProvider"></param>
        public Validator(IValidationOccurred validationOccurred, IGetProxyProvider getProxyProvider,
            IDataGlobal dataGlobal, IGlobal global, IValidationTime validationTime, IPropertiesProvider propertiesProvider,
            IDisplayProvider displayProvider, IValidationFormatterProvider validationFormatterProvider)
        {
            _validationOccurred = validationOccurred;
            _getProxyProvider = getProxyProvider;
            _dataGlobal = dataGlobal;
            _global = global;
            _validationTime = validationTime;
            _propertiesProvider = propertiesProvider;
            _displayProvider = displayProvider;
            _validationFormatterProvider = validationFormatterProvider;


            // Without a data global, neither the filter argument nor the validation provider is
            // created.
            if (_dataGlobal != null)
            {
                _validationPurpose = new SiteVisitFilterArgument(_dataGlobal.SiteVisitFilterArgument);
                // The provider receives the filter argument as it stands at construction;
                // ResetValidatorForSiteVisit lets it reset when the filter later changes.
                _validationProvider = new ValidationProvider(_dataGlobal.SiteVisitFilterArgument);
            }

        }

        private IValidationFormatter DefaultValidationFormatter
        {
            get
            {
                // Creates the default formatter once and reuses it for every message that has no
                // registered formatter.
                return _defaultValidationFormatter ?? (_defaultValidationFormatter = new ValidationFormatter());
            }
        }

        private IValidationClassProvider ValidationClassProvider
        {
            // The class provider is only needed when a validation reaches result processing with
            // no InstanceType, so resolution is deferred until then.
            get { return _validationClassProvider ?? (_validationClassProvider = Injector.Resolve<IValidationClassProvider>()); }
        }


        private Object GetPropertyValue(Object instance, Type type, string propertyName)
        {
            // Enumerable instances have no single property to read, so they yield null without
            // calling the proxy. Everything else is read through the proxy registered for the
            // given type.
            Object propertyValue = instance.IsIEnumerable() ? null : _getProxyProvider[type].Invoke(instance, propertyName);
            return propertyValue;
        }

        /// <summary>
        /// Turns a single rule result into a ValidationResult, formats its message, and decides
        /// whether it goes into the collected list. Every call ends by publishing the result.
        /// </summary>
        private void InnerProcessRuleResult(RuleResult ruleResult, BaseValidation validation,
            IEnumerable<ISelfTracking> list, ISelfTracking instance, Object property, ICollection<ValidationResult> validationResults)
        {
            // A null rule result leads to a null message, so the result below is downgraded to
            // ErrorType.None and only published.
            string message = ruleResult == null ? null : ruleResult.Message;

            // A rule may report against another object than the one being validated, for example a
            // list item. Both the instance and the validation's InstanceType then switch to that
            // object. Because the validation object itself is changed, later runs see the new
            // type.
            if (ruleResult != null && ruleResult.Instance != null)
            {
                instance = ruleResult.Instance;
                validation.InstanceType = instance.GetType();
            }

            if (validation.InstanceType == null)
            {
                // The fallback type comes from the class provider, looked up by ValidationId.
                validation.InstanceType = ValidationClassProvider.Get(validation.ValidationId);
            }

            // The id is read only when an id property name is set and a view is named by string or
            // function. Otherwise the result gets Guid.Empty. For example, IdPropertyName "Id"
            // with a blank ViewName and a null ViewNameFunc gives Guid.Empty.
            Object instanceId = string.IsNullOrEmpty(validation.IdPropertyName)
                || ((validation.ViewName.IsNullOrWhiteSpace() && validation.ViewNameFunc == null))
                                    ? null :
                                    GetPropertyValue(instance, instance.GetType(), validation.IdPropertyName);

            ValidationResult validationResult =
                new ValidationResult(
                    validation,
                    instance,
                    (Guid?)instanceId ?? Guid.Empty,
                    _global.SiteVisitId.Value,
                    message);

            // Only a non-empty message counts as a finding; everything else is published with
            // ErrorType.None.
            if (!string.IsNullOrEmpty(message))
            {
                // formatter  
                IValidationFormatter formatter = _validationFormatterProvider.IsRegistered(validation.ValidationId)
                                        ? _validationFormatterProvider[validation.ValidationId]
                                        : DefaultValidationFormatter;
                // The formatter turns the rule's raw message into the final text, using the
                // display and properties providers and the list context when there is one.
                if (formatter != null)
                {
                    validationResult.Message = formatter.Format(_displayProvider, _propertiesProvider, message, validation, list,
                                                                instance, property);
                }

                // ruleResult cannot be null here, because a non-empty message comes only from a
                // non-null result.
                if (ruleResult.Properties != null)
                    validationResult.Properties = ruleResult.Properties;

                validationResult.QualityAssuranceScore = ruleResult.QualityAssuranceScore;

                // A result whose InstanceType is still unknown is never collected; it is
                // downgraded to None and only published.
                if (validationResult.InstanceType != null)
                {
                    validationResults.Add(validationResult);
                }
                else
                {
                    validationResult.ErrorType = ErrorType.None;
                }
            }
            else
            {
                validationResult.ErrorType = ErrorType.None;
            }

            // Results that are downgraded or not collected are published as well.
            _validationOccurred.Publish(validationResult);
        }

        /// <summary>
        /// Decides whether a validation runs for an instance, in three stages. Global and
        /// change-tracking triggers come first, then a check of which members changed for the
        /// validation's kind, then tree-detail allow lists, which can turn a true result back to
        /// false.
        /// </summary>
        private bool MustRun(ISelfTracking instance, BaseValidation validation)
        {
            //Get id
            IIdSelfTracking idInstance = instance as IIdSelfTracking;

            // Runs without further checks in these cases: ValidateAll is set, the instance is
            // flagged or new, or an earlier global result for the same instance id shares any
            // ExcludeValidationIds entry with this validation.
            bool mustValidate = ValidateAll
                                || instance.MustValidate
                                || instance.IsNew
                                || (idInstance != null && _global.ValidationResults.Any(vr =>
                                        vr.InstanceId == idInstance.Id && 
                                        vr.ExcludeValidationIds.Join(validation.ExcludeValidationIds,
                                            vrEvid => vrEvid, vEvid => vEvid, (vrEvid, vEvid) => vEvid).Any()));
            if (!mustValidate)
            {
                // A property validation runs only when its own property is among the changed
                // fields or updated children. For example, with Property "Height" and
                // UpdatedFields holding only "Width", it is skipped.
                if (validation.Type == ValidationType.Property)
                {
                    PropertyValidation propertyValidation = (PropertyValidation)validation;
                    mustValidate = instance.MustValidate
                        || instance.UpdatedFields.Keys.Any(updatedProperty => propertyValidation.Property == updatedProperty)
                        || instance.Updated.Any(updatedProperty => propertyValidation.Property == updatedProperty.Property);
                }
                else
                {
                    // Any change flag is enough for the other kinds at this stage; the steps below
                    // may narrow it again.
                    mustValidate = instance.MustValidate
                                        || instance.HasAdded
                                        || instance.HasRemoved
                                        || instance.HasUpdated
                                        || instance.HasUpdatedFields
                                        || instance.IsDirty;
                    if (mustValidate)
                    {
                        // A validation that declares no properties is not narrowed below, so any
                        // change to the instance runs it.
                        bool hasProps = validation.Properties.Any();
                        if (validation.Type == ValidationType.Instance)
                        {
                            // For an enumerable instance, an instance validation keeps the result
                            // of the change flags unchanged.
                            if (!instance.IsIEnumerable())
                            {
                                InstanceValidation instanceValidation = (InstanceValidation)validation;
                                // An instance validation on a plain object runs if one of its
                                // declared properties appears among updated fields or updated,
                                // created or deleted members.
                                mustValidate = instance.MustValidate
                                               || !hasProps
                                               || instance.UpdatedFields.Keys.Where(updatedProperty => 
                                                    instanceValidation.Properties.Any(property => updatedProperty == property)).Any()
                                               || instance.Updated.Select(updated => updated.Property)
                                                    .Where(updatedProperty => 
                                                        instanceValidation.Properties.Any(property => updatedProperty == property)).Any()
                                               || instance.Created.Select(created => created.Property)
                                                    .Where(updatedProperty => 
                                                        instanceValidation.Properties.Any(property => updatedProperty == property)).Any()
                                               || instance.Deleted.Select(deleted => deleted.Property)
                                                    .Where(updatedProperty => 
                                                        instanceValidation.Properties.Any(property => updatedProperty == property)).Any();
                            }
                        }
                        else
                        {
                            // This branch covers every kind other than property and instance. It
                            // runs on created, updated, added or removed members, when no
                            // properties are declared, or when a property changed inside any
                            // updated child matches a declared property.
                            mustValidate = instance.MustValidate
                                        || instance.HasCreated
                                        || instance.HasUpdated
                                        || !hasProps
                                        || instance.HasAdded
                                        || instance.HasRemoved
                                        || instance.Updated.SelectMany(updated => updated.Updated)
                                            .Select(update => update.Property).Distinct().Concat(
                                            instance.Updated.SelectMany(updated => updated.UpdatedFields.Keys).Distinct())
                                            .Join(validation.Properties,
                                                updatedProperty => updatedProperty, validationProperty => validationProperty,
                                                (updatedProperty, validationProperty) => validationProperty).Any();
                        }
                    }
                }
            }

            if (mustValidate)
            {
                // ValidatingTreeIsOut is left over from the last tree detail that passed the
                // earlier stages. Loss, damage and log instances checked after an out-of-plot tree
                // are skipped, so their result depends on walk order.
                if (ValidatingTreeIsOut)
                {
                    if (instance is TreeLossIndicatorVm || instance is TreeDamage || instance is LogAssessment)
                    {
                        mustValidate = false;
                    }
                }

                TreeDetailVm treeDetailVm = instance as TreeDetailVm;
                if (treeDetailVm != null)
                {
                    // The flag is refreshed only when a tree detail reaches this point, and it
                    // stays set for every later instance and call until another tree passes.
                    ValidatingTreeIsOut = (treeDetailVm.IsOutOfPlot.IsTrue() && !treeDetailVm.IsOutOfPlotSampleTree);
                    ValidatingTreeMeasurementId = treeDetailVm.Id;
                    // The allow lists are tried in priority order and the first matching case
                    // decides. A flagged sample tree on a non-regeneration plot comes first, then
                    // an out-of-plot tree, then a measurement anomaly code, then an unenhanced
                    // auxiliary-plot tree. A tree matching none of these keeps its earlier result.
                    if (treeDetailVm.PlotMeasurementType != StrataTreeMeasurement.PlotMeasurementType.REGENERATION && treeDetailVm.IsSampleTreeFlagUsed)
                    {
                        mustValidate = AuxPlotSampleTreeAllowedBvrs.Contains(validation.ValidationId);
                    }
                    else if (ValidatingTreeIsOut)
                    {
                        mustValidate = OutNonZTreeAllowedBvrs.Contains(validation.ValidationId);
                    }
                    else if (!treeDetailVm.MeasurementAnomaly.IsNullOrEmpty())
                    {
                        // An anomaly code missing from the dictionary allows every validation. A
                        // known code allows only its listed ids. For example, "N" with "BR231"
                        // gives false, and "D" with "BR231" gives true.
                        mustValidate = !TreeModeAllowedBvrs.ContainsKey(treeDetailVm.MeasurementAnomaly) ||
                                       TreeModeAllowedBvrs[treeDetailVm.MeasurementAnomaly].Contains(validation.ValidationId);
                    }
                    else if (treeDetailVm.IsUnenhancedAuxPlotTree())
                    {
                        mustValidate = AuxPlotNonEnhancedTreeAllowedBvrs.Contains(validation.ValidationId);
                    }
                }
            }

            return mustValidate;
        }

        /// <summary>
        /// A composite result is expanded: each child result is processed on its own and the
        /// parent's own message is ignored. A null or childless result is processed directly.
        /// </summary>
        private void ProcessRuleResult(RuleResult ruleResult, BaseValidation validation,
            IEnumerable<ISelfTracking> list, ISelfTracking instance, Object property, ICollection<ValidationResult> validationResults)
        {
            if (ruleResult != null && ruleResult.RuleResults != null && ruleResult.RuleResults.Any())
            {
                ruleResult.RuleResults.ForEach(result => InnerProcessRuleResult(result, validation, list, instance, property, validationResults));
            }
            else
            {
                InnerProcessRuleResult(ruleResult, validation, list, instance, property, validationResults);
            }
        }

        /// <summary>
        /// Returns true when the instance is null or not flagged for validation. Otherwise it walks
        /// the instance and checks the whole result list, including results collected before this
        /// call.
        /// </summary>
        private bool Validate(ISelfTracking instance, ICollection<ValidationResult> validationResults)
        {
            bool valid = true;

            if (instance != null)
            {
                if (instance.ItemInTreeMustValidate() || ValidateAll)
                {
                    // Set is called once, before the walk of this instance begins.
                    _validationTime.Set();

                    if (validationResults == null)
                    {
                        // A missing list is replaced so the walk always has a collection to fill.
                        validationResults = new List<ValidationResult>();
                    }

                    SiteVisitFilterArgument filterArgument = _dataGlobal.SiteVisitFilterArgument;
                    Validate(filterArgument, instance, validationResults);
                    // Only ErrorType.Error makes the instance invalid; results of any other type
                    // do not.
                    valid = validationResults.All(validationResult => validationResult.ErrorType != ErrorType.Error);
                }
            }

            return valid;
        }

        public static double Timespan(DateTime start)
        {
            // Elapsed milliseconds on the local clock, used for the timing text passed to
            // ValidationLog.
            return (DateTime.Now - start).TotalMilliseconds;
        }

        /// <summary>
        /// Runs one validation against one instance and turns the outcome into results. It is
        /// skipped when an excluding validation has already produced a result for the same
        /// instance. Any exception a rule throws is logged and swallowed, so the walk goes on with
        /// the remaining validations.
        /// </summary>
        private void Validate(BaseValidation validation, ISelfTracking instance, Object property,
            ICollection<ValidationResult> validationResults)
        {
            if (!ValidationExcluded(instance, validation, validationResults))
            {
                try
                {
                    DateTime start = DateTime.Now;
                    RuleResult ruleResult = null;

                    switch (validation.Type)
                    {
                        case ValidationType.Property:
                            PropertyValidation propertyValidation = (PropertyValidation)validation;
                            // A property rule receives the property value that was already read by
                            // the walker, not the instance's live property.
                            ruleResult = propertyValidation.Rule.Validate(propertyValidation, instance, property);
                            ValidationLog(string.Format("{0},{1},{2} instance property {3}", validation.ValidationId, Timespan(start), validation.Type.ToString(), property), instance);
                            ProcessRuleResult(ruleResult, validation, null, instance, property, validationResults);
                            break;
                        case ValidationType.Instance:
                            InstanceValidation instanceValidation = (InstanceValidation)validation;
                            ruleResult = instanceValidation.Rule.Validate(instanceValidation, instance);
                            ValidationLog(string.Format("{0},{1},{2} instance", validation.ValidationId, Timespan(start), validation.Type.ToString()), instance);
                            ProcessRuleResult(ruleResult, validation, null, instance, property, validationResults);
                            break;
                        case ValidationType.List:
                            ListValidation listValidation = (ListValidation)validation;
                            // A list validation treats the instance itself as the collection, so
                            // the instance must enumerate ISelfTracking items; otherwise the cast
                            // throws and ends up in the catch below.
                            List<ISelfTracking> list = ((IEnumerable)instance).Cast<ISelfTracking>().ToList();
                            ValidationLog(string.Format("na,0,looping BVR {0} {1} instance vs list", validation.ValidationId, validation.Type.ToString()), instance);
                            // Each item is checked against the whole list, and results are
                            // attributed to that item with the list passed to the formatter.
                            list.ForEach(item =>
                                {
                                    start = DateTime.Now;
                                    ruleResult = listValidation.Rule.Validate(listValidation, list, item);
                                    // Results from NoOpListRule are never processed, so that rule
                                    // produces no results and nothing is published.
                                    if (listValidation.Rule.GetType() != typeof(NoOpListRule))
                                    {
                                        ValidationLog(string.Format("{0},{1},instance vs list not NoOpListRule", validation.ValidationId, Timespan(start)), instance);
                                        ProcessRuleResult(ruleResult, validation, list, item, property, validationResults);
                                    }
                                });
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Builds a tree label for the log so a failing rule can be traced to a tree,
                    // loss or damage record.
                    string treeNbr = String.Empty;
                    if (instance is TreeDetailVm)
                    {
                        treeNbr = String.Format("Tree {0}", (instance as TreeDetailVm).Number);
                    }
                    else if (instance is TreeLossIndicatorVm)
                    {
                        // The parent tree is found in the global tree details by measurement id; a
                        // missing tree shows as "?". For example, damage 2 on tree 15 logs "Tree
                        // 15, damage 2" followed by the agent.
                        TreeDetailVm treeDetailVm = _global.TreeDetails.FirstOrDefault(
                            t => t.Id == (instance as TreeLossIndicatorVm).TreeMeasurementId);

                        treeNbr = String.Format(
                            "Tree {0}, Loss {1}",
                            treeDetailVm == null ? "?" : treeDetailVm.Number.ToString(),
                            (instance as TreeLossIndicatorVm).Code);
                    }
                    else if (instance is TreeDamage)
                    {
                        TreeDetailVm treeDetailVm = _global.TreeDetails.FirstOrDefault(
                            t => t.Id == (instance as TreeDamage).TreeMeasurementId);

                        treeNbr = String.Format(
                            "Tree {0}, damage {1} {2}",
                            treeDetailVm == null ? "?" : treeDetailVm.Number.ToString(),
                            (instance as TreeDamage).SequenceNumber,
                            (instance as TreeDamage).DamageAgent);
                    }

                    string msg = String.Format(
                        "Error in {0} Validation:{1} Rule:{2} {3}",
                        validation.Type.ToString(),
                        validation.ValidationId,
                        validation.BaseRule.GetType().FullName,
                        treeNbr);

                    // The error is logged, not rethrown, so no result is produced for this
                    // validation on this instance.
                    Log.Error(msg, e);
                }
            }
        }

        public static void ValidationLog(string msg, ISelfTracking instance)
        {
        }

        public void ResetValidatorForSiteVisit()
        {
            // The provider decides whether its validations need rebuilding for the current filter;
            // the debug line is written either way.
            _validationProvider.ResetIfFilterChanged(_dataGlobal.SiteVisitFilterArgument);
            Log.Debug("Clearing BVR buffer.");
        }

        /// <summary>
        /// Walks one instance and its changed or flagged descendants depth-first, running the
        /// validations registered for each runtime type. Results accumulate in the shared list, so
        /// exclusions seen later in the walk depend on what was found earlier.
        /// </summary>
        private void Validate(SiteVisitFilterArgument filterArgument, ISelfTracking instance, ICollection<ValidationResult> validationResults)
        {
            if (instance != null)
            {
                // Unflagged objects and their whole subtrees are skipped unless ValidateAll is
                // set.
                if (instance.ItemInTreeMustValidate() || ValidateAll)
                {
                    IEnumerable<BaseValidation> validations;

                    Type type = instance.GetType();
                    // Validations are looked up by the runtime type and the current filter
                    // argument, not the one stored at construction.
                    validations = _validationProvider.Validations(type, _dataGlobal.SiteVisitFilterArgument);
                    if (validations.Any())
                    {
                        ValidationLog(string.Format("na,0,Looping {0} validations for {1}", validations.Count(), type), null);
                        validations.ForEach(validation =>
                            {
                                if (MustRun(instance, validation))
                                {
                                    // The feedback callback is told about each validation that
                                    // passed MustRun, just before it runs.
                                    if (ValidatorFeedback != null)
                                    {
                                        ValidatorFeedback.Invoke(validation.ValidationId, instance);
                                    }
                                    if (validation.Type == ValidationType.Property)
                                    {
                                        PropertyValidation propertyValidation = (PropertyValidation)validation;
                                        Object propertyValue = GetPropertyValue(instance, type, propertyValidation.Property);
                                        ISelfTracking item = propertyValue as ISelfTracking;
                                        // A property that holds a single self-tracking object is
                                        // walked as an object in its own right, and the property
                                        // rule is not run on it. Plain values and collections go
                                        // to the rule.
                                        if (item != null && !item.IsIEnumerable())
                                        {
                                            Validate(filterArgument, item, validationResults);
                                        }
                                        else
                                        {
                                            Validate(validation, instance, propertyValue, validationResults);
                                        }
                                    }
                                    else
                                    {
                                        Validate(validation, instance, null, validationResults);
                                    }
                                }
                            });
                        ValidationLog("na,0,End Looping", null);
                    }

                    // natural nested business rules
                    ValidationLog("na,0,Validating updated instance items.", instance);
                    // Child objects are visited after the instance's own validations: updated ones
                    // first, then created ones.
                    instance.Updated.ForEach(updated => Validate(filterArgument, updated, validationResults));

                    ValidationLog("na,0,Validating created instance items.", instance);
                    instance.Created.ForEach(created => Validate(filterArgument, created, validationResults));

                    ValidationLog("na,0,Validating must update instance items.", instance);
                    // Other children are visited only if they are flagged, and updated and created
                    // ones are excluded so that no child is walked twice.
                    instance.SelfTrackingChildren.Except(instance.Updated).Except(instance.Created)
                        .Where(item => item.ItemInTreeMustValidate())
                        .ForEach(child => Validate(filterArgument, child, validationResults));

                    // When the instance is itself a collection, its flagged items are walked too,
                    // again excluding items already covered as updated or created.
                    IEnumerable selfTrackingList = instance as IEnumerable;
                    if (selfTrackingList != null)
                    {
                        List<ISelfTracking> mustValidateList = selfTrackingList.Cast<ISelfTracking>().Except(
                            instance.Updated).Except(instance.Created).Where(selfTracking => selfTracking.ItemInTreeMustValidate()).ToList();
                        ValidationLog("na,0,Validating must update instance as list items.", instance);
                        mustValidateList.ForEach(mustValidate => Validate(filterArgument, mustValidate, validationResults));
                    }

                    // The flag is cleared after the walk, so later calls decide by change tracking
                    // unless the flag is set again.
                    instance.MustValidate = false;
                    // A full garbage collection is forced each time a flagged instance finishes,
                    // at every recursion level.
                    GC.Collect();

                }

            }
        }

        /// <summary>
        /// Reports whether a result already collected in this run has a ValidationId listed in this
        /// validation's ExcludeValidationIds.
        /// </summary>
        private bool ValidationExcluded(ISelfTracking instance, ValidationData validation,
            IEnumerable<ValidationResult> validationResults)
        {
            List<ValidationResult> validationResultsToExclude =
                validationResults.Join(
                    validation.ExcludeValidationIds, 
                    validationResult => validationResult.ValidationId, 
                    excludeId => excludeId, 
                    (validationResult, excludeId) => validationResult)
                    .ToList();

            bool validationExcluded = validationResultsToExclude.Any();
            if (validationExcluded)
            {
                // When the instance has an Id, only excluding results for that same id count. For
                // example, with BR183 found on instance X, a validation excluded by BR183 is
                // skipped for X but still runs for Y.
                Object instanceId = GetPropertyValue(instance, instance.GetType(), "Id");
                // A null Id, which includes every enumerable instance, leaves any matching result
                // anywhere in the list enough to exclude.
                if (instanceId != null)
                {
                    validationResultsToExclude = validationResultsToExclude.Where(vr => vr.InstanceId == (Guid?)instanceId).ToList();

                    validationExcluded =
                        validationResultsToExclude.Any()
                        ||
                        validation.ExcludeValidationIds.Join(
                        validationResultsToExclude.Select(vr => vr.ValidationId).Distinct(),
                            dataId => dataId, resultId => resultId, (dataId, resultId) => resultId)
                            .Any();
                }
            }

            return validationExcluded;
        }

        /// <summary>
        /// Calls the static Reset of RemeasureInstanceRule; it is called at the start and end of
        /// each public run so that rule starts every run afresh.
        /// </summary>
        private void ResetBufferedStuff()
        {
            RemeasureInstanceRule.Reset();
        }

        /// <summary>
        /// Validate.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool Validate(ISelfTracking instance)
        {
            ResetBufferedStuff();
            
            // A fresh list per call means exclusions and validity only see results from this run.
            List<ValidationResult> validationResults = new List<ValidationResult>();

            // A null instance counts as valid and is not walked.
            bool valid = instance == null || Validate(instance, validationResults);

            // A collection of access notes also gets a required check. An empty collection yields
            // a "cannot be empty." finding; a non-empty one is published with ErrorType.None. This
            // runs after valid is computed, so it does not change the return value.
            if (instance is ISelfTrackingCollection<AccessNote>)
            {
                ProcessRuleResult(
                    new RuleResult
                    {
                        Instance = instance,
                        Message = ((ISelfTrackingCollection<AccessNote>)instance)
                                  .Any() ? null : "cannot be empty.",
                        Properties = null
                    },
                    AccessNoteListValidationMetadata.AccessNotesRequiredBr(), null, null, null, validationResults);
            }

            // ValidateAll is cleared after every call, so a caller wanting a full run must set it
            // again before each call.
            ValidateAll = false;

            ResetBufferedStuff();

            return valid;
        }

        /// <summary>
        /// ValidatorFeedback.
        /// </summary>
        public ValidatorProgress ValidatorFeedback { get; set; }

        /// <summary>
        /// ValidateAll.
        /// </summary>
        public virtual Boolean ValidateAll { get; set; }
    }
}

namespace SYDAFEN.Common.Domain.Data.Lookup.Manual
{
    /// <summary>
    ///     This "Lookup" is neither and does not derive from BaseData since it contains no Id
    ///     or description.  It lives here in order to avoid having to self-reference the
    ///     Manual assembly from Business, which causes problems with the dependency injection.
    /// </summary>
    public class SiteSeries
    {
        // What the handheld's site classification reads (FormSiteClassification): the series code and its
        // soil moisture and nutrient regimes.
        public string Id { get; set; }

        public string Mr { get; set; }

        public string Nr { get; set; }
    }
}

/*
 * Converts among three forms of a basal area factor: the float value, a band string and a display
 * string. The float forms are nullable in both directions. It also gives plot radius factors, as
 * strings, to the center or to the face for a non-null factor.
 */
using System.Collections.Generic;

namespace SYDAFEN.Common.Domain.LookUp
{
    public interface IBasalAreaFactorValueLookup
    {
        List<string> BafDisplays { get; }

        List<string> Bands { get; }

        string BafDisplay(string band);

        float? BafFromBand(string band);

        float? BafFromDisplay(string bafDisplay);

        string Band(string bafDisplay);

        string BandFromBaf(float? baf);

        string DisplayFromBaf(float? baf);

        string PlotRadiusFactorToCenter(float basalAreaFactor);

        string PlotRadiusFactorToFace(float basalAreaFactor);
    }
}

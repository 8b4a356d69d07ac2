/*
 * Copies a point location's coordinates, elevation, map sheet and magnetic declination between the
 * domain Location and the data transfer PointLocation. The two converters are near mirror images,
 * and the names differ on each side, such as Latitude and DerivedLatitude. Most values are copied
 * as they are. The declination date passes through ToNullableDate in both directions, and only the
 * outbound path adjusts codes.
 */
using System.Collections.Generic;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class PointLocationMapping : ObjectMapping
    {
        public override IDictionary<MapKey, Converter> Mappings =>
            new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof(Location), typeof(PointLocation)), DomainToDataTransfer},
                {new MapKey(typeof(PointLocation), typeof(Location)), DataTransferToDomain}
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            PointLocation pointLocation = (PointLocation) dataTransfer;
            Location location = (Location) domain;

            location.BcgsMapsheetNumber = pointLocation.BcgsMapsheetNumber;
            location.CalculatedMagneticDeclination = pointLocation.CalcMagneticDeclination;
            location.CalculatedMagneticDeclinationDate = pointLocation.CalcMagneticDeclinationDate.ToNullableDate();
            location.CoordinateSource = pointLocation.CoordinateSourceCode;
            location.Latitude = pointLocation.DerivedLatitude;
            location.Longitude = pointLocation.DerivedLongitude;
            location.Elevation = pointLocation.Elevation;
            location.MagneticDeclination = pointLocation.MagneticDeclination;
            location.Id = pointLocation.PointLocationGuid;
            location.Type = pointLocation.PointLocationTypeCode;
            location.UtmEasting = pointLocation.UtmEasting;
            location.UtmNorthing = pointLocation.UtmNorthing;
            location.UtmZone = pointLocation.UtmZone;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            Location location = (Location) domain;
            PointLocation pointLocation = (PointLocation) dataTransfer;

            pointLocation.BcgsMapsheetNumber = location.BcgsMapsheetNumber;
            pointLocation.CalcMagneticDeclination = location.CalculatedMagneticDeclination;
            pointLocation.CalcMagneticDeclinationDate = location.CalculatedMagneticDeclinationDate.ToNullableDate();
            // Only the outbound path passes the coordinate source through EmptyAsNull; inbound, it
            // is copied unchanged.
            pointLocation.CoordinateSourceCode = location.CoordinateSource.EmptyAsNull();
            pointLocation.DerivedLatitude = location.Latitude;
            pointLocation.DerivedLongitude = location.Longitude;
            pointLocation.Elevation = location.Elevation;
            pointLocation.MagneticDeclination = location.MagneticDeclination;
            pointLocation.PointLocationGuid = location.Id;
            // The ?? replaces only a null Type with "Intended", so an empty string is sent as it
            // is, unlike the coordinate source above. Inbound, the type code is copied without a
            // default, so a location read back keeps whatever code was stored.
            pointLocation.PointLocationTypeCode = location.Type ?? "Intended";
            pointLocation.UtmEasting = location.UtmEasting;
            pointLocation.UtmNorthing = location.UtmNorthing;
            pointLocation.UtmZone = location.UtmZone;
        }
    }
}

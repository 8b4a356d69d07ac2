/*
 * Produces the query for one site visit's navigation data: a SiteNavigation row joined to its
 * integrated plot center, reference point, tie point, their reference features and locations, and
 * the site's intended location. The column list, the FROM clause and the WHERE clause are handed
 * to the base where-query provider as three template values. Every join is a left outer join, so
 * the navigation row is still returned when a related row is missing, and that part's columns come
 * back NULL.
 */
using System.Data.SqlServerCe;
using SYDAFEN.Common.Data.CRUD.Core;
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.Domain.ViewModel.Site;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
    internal class SiteNavigationVmQp : AllRecordsWhereQueryProvider
    {
        #region Overrides of WhereQueryProvider

        public override string Sql(
            params string[] queryTemplateParameters)
        {
            // Aliases carry a table prefix because Location is joined four times (snl, tpl, ipcl,
            // prevl) and ReferenceFeature twice (rpf, tpf). Two aliases differ from their column
            // names: tpl.CoordinateSource is tplSource and ipcl.CoordinateSource is ipclGpsType.
            // SiteVisit and Site are joined only to reach prevl, and none of their columns are
            // selected. The Type = 'Intended' test sits in the ON clause, so a site with no such
            // location still yields its row. A navigation row with two tie points, for example,
            // returns two rows, one for each tie point.
            string retVal = base.Sql(
                            "sn.Id as snId " +
                            ",sn.Comments " +
                            ", sn.SiteVisitId as snSiteVisitId " +
                            ", snl.id as snLocId " +
                            ", rp.id as snPntId " +
                            ", rpf.id as snFeaId " +
                            ", tp.id as snTpId " +
                            ", tpl.id as snTpLocId " +
                            ", tpf.id as snTpFeaId " +
                            ", ipc.id as snIpcId " +
                            ", ipcl.id as snIpcLocId " +
                            ", snl.UtmZone as snUtmZone " +
                            ", snl.UtmEasting as snUtmEasting " +
                            ", snl.UtmNorthing as snUtmNorthing " +
                            ", snl.Elevation as snElevation " +
                            ", tpf.TreeSpecies as tpfTreeSpecies " +
                            ", tpf.ReferenceTreeDiameter as tpfReferenceTreeDiameter " +
                            ", tp.FeatureToTiePointAzimuth as tpFeatureToTiePointAzimuth" +
                            ", tp.FeatureToTiePointDistance as tpFeatureToTiePointDistance" +
                            ", tpf.ReferenceTagNumber as tpfReferenceTagNumber " +
                            ", tpl.UtmZone as tplUtmZone " +
                            ", tpl.UtmEasting as tplUtmEasting " +
                            ", tpl.UtmNorthing as tplUtmNorthing " +
                            ", tpl.Elevation as tplElevation " +
                            ", tpl.CoordinateSource as tplSource " +
                            ", rpf.TreeSpecies as rpfTreeSpecies " +
                            ", rpf.ReferenceTreeDiameter as rpfReferenceTreeDiameter " +
                            ", rp.FeatureToReferencePinAzimuth as rpFeatureToReferencePinAzimuth " +
                            ", rp.FeatureToReferencePinDistance as rpFeatureToReferencePinDistance " +
                            ", rpf.ReferenceTagNumber as rpfReferenceTagNumber " +
                            ", tp.GpsAzimuthOffset as tpGpsAzimuthOffset " +
                            ", tp.GpsDistanceOffset as tpGpsDistanceOffset " +
                            ", ipcl.CalculatedMagneticDeclinationDate as ipclCalculatedMagneticDeclinationDate " + 
                            " , sn.AccessPointToIpcAzimuth as snAccessPointToIpcAzimuth " +
                            ", sn.AccessPointToIpcDistance as snAccessPointToIpcDistance " +
                            ", sn.ReferencePointToIpcAzimuth as snReferencePointToIpcAzimuth " +
                            ", sn.ReferencePointToIpcDistance as snReferencePointToIpcDistance " +
                            ", sn.TiePointToIpcAzimuth as snTiePointToIpcAzimuth " +
                            ", sn.TiePointToIpcDistance as snTiePointToIpcDistance " +
                            ", ipcl.CalculatedMagneticDeclination as ipclCalculatedMagneticDeclination " +
                            ", ipcl.MagneticDeclination as ipclMagneticDeclination " +
                            ", ipc.GpsAzimuthOffset as ipcGpsAzimuthOffset " +
                            ", ipc.GpsDistanceOffset as ipcGpsDistanceOffset " +
                            ", ipc.GpsProcessedFileName as ipcGpsProcessedFileName " +
                            ", ipcl.CoordinateSource as ipclGpsType " +
                            ", ipcl.UtmZone as ipclUtmZone " +
                            ", ipcl.UtmEasting as ipclUtmEasting " +
                            ", ipcl.UtmNorthing as ipclUtmNorthing " +
                            ", ipcl.Elevation as ipclElevation " +
                            ", prevl.UtmZone as prevlUtmZone " +
                            ", prevl.UtmEasting as prevlUtmEasting " +
                            ", prevl.UtmNorthing as prevlUtmNorthing " +
                            ", prevl.Elevation as prevlElevation ",

                            "SiteNavigation as sn " +
                            "left outer join IntegratedPlotCenter as ipc on ipc.SiteNavigationId = sn.Id " +
                            "left outer join Location as ipcl on ipc.LocationId = ipcl.Id " +
                            "left outer join ReferencePoint as rp on rp.SiteNavigationId = sn.Id " +
                            "left outer join ReferenceFeature as rpf on rpf.ReferencePointId = rp.Id " +
                            "left outer join TiePoint as tp on tp.SiteNavigationId = sn.Id " +
                            "left outer join ReferenceFeature as tpf on tpf.TiePointId = tp.Id " +
                            "left outer join Location as snl on sn.LocationId = snl.Id " +
                            "left outer join Location as tpl on tp.LocationId = tpl.Id " +
                            "left outer join SiteVisit as sv on sn.SiteVisitId = sv.Id " +
                            "left outer join Site as s on sv.SiteId = s.Id " +
                            "left outer join Location as prevl on s.LocationId = prevl.Id and prevl.Type = 'Intended' ",

                            "sn.SiteVisitId = @Id;");
            
            // @Id is compared with sn.SiteVisitId, so it takes a site visit id, not a navigation
            // id.
            return retVal;
        }

        #endregion
    }
}

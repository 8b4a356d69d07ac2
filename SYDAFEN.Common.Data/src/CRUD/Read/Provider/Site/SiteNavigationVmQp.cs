/*
 * Loads the navigation record of one site visit, matched by @Id, together with its integrated plot
 * center, reference point, tie point, their features and locations, and the site's location. Every
 * join is a left outer join, so a missing part comes back as nulls instead of dropping the row. A
 * navigation record with several reference points or tie points yields one row for each
 * combination.
 */
using SYDAFEN.Common.Data.CRUD.Read.Provider.Core;

namespace SYDAFEN.Common.Data.CRUD.Read.Provider.Site
{
	
	internal class SiteNavigationVmQp : AllRecordsWhereQueryProvider
	{
		public override string Sql(params string[] queryTemplateParameters)
		{
			// Each column gets an alias that starts with its table alias, because Id, UtmZone,
			// Elevation and similar names recur across the joined tables; renaming an alias
			// changes the column name that a row reader sees. A few aliases differ from their
			// column, such as ipclGpsType for ipcl.CoordinateSource and tplSource for
			// tpl.CoordinateSource. ReferenceFeature is joined twice, rpf through ReferencePointId
			// and tpf through TiePointId, and Location is joined four times: ipcl, snl, tpl and
			// prevl. The prevl join carries Type = 'Intended' in its ON clause, so a site location
			// of another type gives nulls rather than removing the row.
			return base.Sql("sn.Id as snId ,sn.Comments , sn.SiteVisitId as snSiteVisitId , snl.id as snLocId , rp.id as snPntId , rpf.id as snFeaId , tp.id as snTpId , tpl.id as snTpLocId , tpf.id as snTpFeaId , ipc.id as snIpcId , ipcl.id as snIpcLocId , snl.UtmZone as snUtmZone , snl.UtmEasting as snUtmEasting , snl.UtmNorthing as snUtmNorthing , snl.Elevation as snElevation , tpf.TreeSpecies as tpfTreeSpecies , tpf.ReferenceTreeDiameter as tpfReferenceTreeDiameter , tp.FeatureToTiePointAzimuth as tpFeatureToTiePointAzimuth, tp.FeatureToTiePointDistance as tpFeatureToTiePointDistance, tpf.ReferenceTagNumber as tpfReferenceTagNumber , tpl.UtmZone as tplUtmZone , tpl.UtmEasting as tplUtmEasting , tpl.UtmNorthing as tplUtmNorthing , tpl.Elevation as tplElevation , tpl.CoordinateSource as tplSource , rpf.TreeSpecies as rpfTreeSpecies , rpf.ReferenceTreeDiameter as rpfReferenceTreeDiameter , rp.FeatureToReferencePinAzimuth as rpFeatureToReferencePinAzimuth , rp.FeatureToReferencePinDistance as rpFeatureToReferencePinDistance , rpf.ReferenceTagNumber as rpfReferenceTagNumber , tp.GpsAzimuthOffset as tpGpsAzimuthOffset , tp.GpsDistanceOffset as tpGpsDistanceOffset , ipcl.CalculatedMagneticDeclinationDate as ipclCalculatedMagneticDeclinationDate  , sn.AccessPointToIpcAzimuth as snAccessPointToIpcAzimuth , sn.AccessPointToIpcDistance as snAccessPointToIpcDistance , sn.ReferencePointToIpcAzimuth as snReferencePointToIpcAzimuth , sn.ReferencePointToIpcDistance as snReferencePointToIpcDistance , sn.TiePointToIpcAzimuth as snTiePointToIpcAzimuth , sn.TiePointToIpcDistance as snTiePointToIpcDistance , ipcl.CalculatedMagneticDeclination as ipclCalculatedMagneticDeclination , ipcl.MagneticDeclination as ipclMagneticDeclination , ipc.GpsAzimuthOffset as ipcGpsAzimuthOffset , ipc.GpsDistanceOffset as ipcGpsDistanceOffset , ipc.GpsProcessedFileName as ipcGpsProcessedFileName , ipcl.CoordinateSource as ipclGpsType , ipcl.UtmZone as ipclUtmZone , ipcl.UtmEasting as ipclUtmEasting , ipcl.UtmNorthing as ipclUtmNorthing , ipcl.Elevation as ipclElevation , prevl.UtmZone as prevlUtmZone , prevl.UtmEasting as prevlUtmEasting , prevl.UtmNorthing as prevlUtmNorthing , prevl.Elevation as prevlElevation ",
				"SiteNavigation as sn left outer join IntegratedPlotCenter as ipc on ipc.SiteNavigationId = sn.Id left outer join Location as ipcl on ipc.LocationId = ipcl.Id left outer join ReferencePoint as rp on rp.SiteNavigationId = sn.Id left outer join ReferenceFeature as rpf on rpf.ReferencePointId = rp.Id left outer join TiePoint as tp on tp.SiteNavigationId = sn.Id left outer join ReferenceFeature as tpf on tpf.TiePointId = tp.Id left outer join Location as snl on sn.LocationId = snl.Id left outer join Location as tpl on tp.LocationId = tpl.Id left outer join SiteVisit as sv on sn.SiteVisitId = sv.Id left outer join Site as s on sv.SiteId = s.Id left outer join Location as prevl on s.LocationId = prevl.Id and prevl.Type = 'Intended' ",
				"sn.SiteVisitId = @Id;");
		}
	}
}

-- The ground-call contractor database template: the tables and columns the contractor link
-- (GroundCallContractorLink/GroundCallMdb.cs) writes and reads. The build turns this script into the
-- database file Ground_Call_Contractor_Import.mdb (SQLite, read through the System.Data.OleDb stand-in)
-- and zips it as the resource Ground_Call_Contractor_Import.
CREATE TABLE PROJECT (ID UNIQUEIDENTIFIER PRIMARY KEY, ProjectName VARCHAR(10));
CREATE TABLE STAFF (SYDAFEN_ID UNIQUEIDENTIFIER PRIMARY KEY, StaffName VARCHAR(255));
CREATE TABLE SITE_VISIT (Site_Visit_ID UNIQUEIDENTIFIER PRIMARY KEY, Project_ID UNIQUEIDENTIFIER, SiteIdentifier INT,
  SiteAccessType VARCHAR(255), SiteAccessIssues VARCHAR(255), StartDate DATETIME, CallType VARCHAR(3), Location VARCHAR(1),
  Cruiser_ID UNIQUEIDENTIFIER, Helper1 VARCHAR(255), Helper2 VARCHAR(255), Azimuth INT, Distance REAL, Comments VARCHAR(255),
  GPS_TYPE VARCHAR(255), TiePointUTM INT, TiePointEasting INT, TiePointNorthing INT, TiePointElevation INT,
  Plot_Type VARCHAR(1), Plot_Radius REAL, BasalAreaFactor REAL, VpBand REAL);
CREATE TABLE PLOT_CLUSTER (PlotCluster_ID UNIQUEIDENTIFIER PRIMARY KEY, Site_Visit_ID UNIQUEIDENTIFIER, PlotNumber INT,
  MeasurementStatus VARCHAR(3), MeasureCount VARCHAR(1), UtmZone INT, Easting INT, Northing INT, Elevation INT,
  Azimuth INT, Distance REAL);
CREATE TABLE TREE_LIST (Tree_ID UNIQUEIDENTIFIER PRIMARY KEY, PlotCluster_ID UNIQUEIDENTIFIER, TreeNumber INT,
  Species VARCHAR(255), Layer VARCHAR(255), Diameter REAL, DiameterSource VARCHAR(255), Height REAL, HeightSource VARCHAR(255),
  CrownClass VARCHAR(255), MeasureCode VARCHAR(255), OfficeAge INT, MissedYears INT, ProratedLength REAL, ProratedRingCount INT,
  YearsToBreastHeight INT, TotalAge INT, Azimuth INT, FaceOrCenterDistance VARCHAR(255), SlopeDistance REAL, SlopePercent INT,
  HorizontalDistance REAL, InPlot BIT);
CREATE TABLE ECOLOGY (Ecology_ID UNIQUEIDENTIFIER PRIMARY KEY, Site_Visit_ID UNIQUEIDENTIFIER, SitePositionMeso VARCHAR(255),
  SoilRegimeMoisture VARCHAR(255), SoilRegimeNutrient VARCHAR(255), ShrubsHeight REAL, ShrubsClosurePercent INT,
  HerbCoverType VARCHAR(255), HerbPercentCover INT, ByroidPercentCover INT);
CREATE TABLE NON_VEGITATIVE_COVER (Cover_ID UNIQUEIDENTIFIER PRIMARY KEY, Ecology_ID UNIQUEIDENTIFIER, Category VARCHAR(255),
  CoverPercent INT);
CREATE TABLE OCULAR_SUMMARY (Ocular_ID UNIQUEIDENTIFIER PRIMARY KEY, Site_Visit_ID UNIQUEIDENTIFIER, Layer VARCHAR(255),
  SPP_1 VARCHAR(255), Percent1 INT, SPP_2 VARCHAR(255), Percent2 INT, SPP_3 VARCHAR(255), Percent3 INT,
  SPP_4 VARCHAR(255), Percent4 INT, SPP_5 VARCHAR(255), Percent5 INT, SPP_6 VARCHAR(255), Percent6 INT);

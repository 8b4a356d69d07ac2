-- Lookup database of SYDAFEN: the code tables the jobs read (Value, Description, HotKey, Sort) and the
-- structured tables of LookupRepository, with a few plain invented rows each. The build turns this script
-- into the SQLite file that the SQL Server Compact stand-in opens (StartupData.targets). Declared types are
-- the ones the stand-in hands back as the CLR types the query models cast to (INT, REAL, UNIQUEIDENTIFIER).

PRAGMA page_size = 1024;
BEGIN TRANSACTION;

-- Code tables (LookupName constants, read by LookupRepository.Codes/Description/CodeValues).
CREATE TABLE [AccessIssue] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AccessIssue] VALUES ('A', 'Access Issue A', 'a', 1), ('B', 'Access Issue B', 'b', 2), ('C', 'Access Issue C', 'c', 3);
CREATE TABLE [AccessType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AccessType] VALUES ('A', 'Access Type A', 'a', 1), ('B', 'Access Type B', 'b', 2), ('C', 'Access Type C', 'c', 3);
CREATE TABLE [AgeMeasure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeMeasure] VALUES ('A', 'Age Measure A', 'a', 1), ('B', 'Age Measure B', 'b', 2), ('C', 'Age Measure C', 'c', 3);
CREATE TABLE [AgeMeasureGroundCall] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeMeasureGroundCall] VALUES ('A', 'Age Measure Ground Call A', 'a', 1), ('B', 'Age Measure Ground Call B', 'b', 2), ('C', 'Age Measure Ground Call C', 'c', 3);
CREATE TABLE [AgeSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeSource] VALUES ('A', 'Age Source A', 'a', 1), ('B', 'Age Source B', 'b', 2), ('C', 'Age Source C', 'c', 3);
CREATE TABLE [AssessmentType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AssessmentType] VALUES ('A', 'Assessment Type A', 'a', 1), ('B', 'Assessment Type B', 'b', 2), ('C', 'Assessment Type C', 'c', 3);
CREATE TABLE [BarkRetention] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BarkRetention] VALUES ('A', 'Bark Retention A', 'a', 1), ('B', 'Bark Retention B', 'b', 2), ('C', 'Bark Retention C', 'c', 3);
CREATE TABLE [BasalDiameterClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BasalDiameterClass] VALUES ('A', 'Basal Diameter Class A', 'a', 1), ('B', 'Basal Diameter Class B', 'b', 2), ('C', 'Basal Diameter Class C', 'c', 3);
CREATE TABLE [BusinessProgram] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BusinessProgram] VALUES ('INV', 'Inventory program', 'i', 1), ('GRW', 'Growth program', 'g', 2), ('GCL', 'Call program', 'g', 3);
CREATE TABLE [CanopyGaps] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CanopyGaps] VALUES ('A', 'Canopy Gaps A', 'a', 1), ('B', 'Canopy Gaps B', 'b', 2), ('C', 'Canopy Gaps C', 'c', 3);
CREATE TABLE [CertaintyRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CertaintyRating] VALUES ('A', 'Certainty Rating A', 'a', 1), ('B', 'Certainty Rating B', 'b', 2), ('C', 'Certainty Rating C', 'c', 3);
CREATE TABLE [CertificationType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CertificationType] VALUES ('A', 'Certification Type A', 'a', 1), ('B', 'Certification Type B', 'b', 2), ('C', 'Certification Type C', 'c', 3);
CREATE TABLE [CoordinateSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CoordinateSource] VALUES ('A', 'Coordinate Source A', 'a', 1), ('B', 'Coordinate Source B', 'b', 2), ('C', 'Coordinate Source C', 'c', 3);
CREATE TABLE [CrownClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownClass] VALUES ('A', 'Crown class A', 'a', 1), ('B', 'Crown class B', 'b', 2), ('H', 'Crown class H', 'h', 3);
CREATE TABLE [CrownCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownCondition] VALUES ('A', 'Crown Condition A', 'a', 1), ('B', 'Crown Condition B', 'b', 2), ('C', 'Crown Condition C', 'c', 3);
CREATE TABLE [CrownLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownLayer] VALUES ('A', 'Crown Layer A', 'a', 1), ('B', 'Crown Layer B', 'b', 2), ('C', 'Crown Layer C', 'c', 3);
CREATE TABLE [DamageAgent] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DamageAgent] VALUES ('A', 'Damage Agent A', 'a', 1), ('B', 'Damage Agent B', 'b', 2), ('C', 'Damage Agent C', 'c', 3);
CREATE TABLE [DamageAgentSeverity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DamageAgentSeverity] VALUES ('A', 'Damage Agent Severity A', 'a', 1), ('B', 'Damage Agent Severity B', 'b', 2), ('C', 'Damage Agent Severity C', 'c', 3);
CREATE TABLE [DecayClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayClass] VALUES ('A', 'Decay Class A', 'a', 1), ('B', 'Decay Class B', 'b', 2), ('C', 'Decay Class C', 'c', 3);
CREATE TABLE [DecayShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayShape] VALUES ('A', 'Decay Shape A', 'a', 1), ('B', 'Decay Shape B', 'b', 2), ('C', 'Decay Shape C', 'c', 3);
CREATE TABLE [DecayType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayType] VALUES ('A', 'Decay Type A', 'a', 1), ('B', 'Decay Type B', 'b', 2), ('C', 'Decay Type C', 'c', 3);
CREATE TABLE [DiameterSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DiameterSource] VALUES ('C', 'Diameter source C', 'c', 1), ('M', 'Diameter source M', 'm', 2);
CREATE TABLE [DistanceTarget] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DistanceTarget] VALUES ('A', 'Distance Target A', 'a', 1), ('B', 'Distance Target B', 'b', 2), ('C', 'Distance Target C', 'c', 3);
CREATE TABLE [Disturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Disturbance] VALUES ('A', 'Disturbance A', 'a', 1), ('B', 'Disturbance B', 'b', 2), ('C', 'Disturbance C', 'c', 3);
CREATE TABLE [DownTreePosition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DownTreePosition] VALUES ('A', 'Down Tree Position A', 'a', 1), ('B', 'Down Tree Position B', 'b', 2), ('C', 'Down Tree Position C', 'c', 3);
CREATE TABLE [EcologicalLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [EcologicalLayer] VALUES ('A', 'Ecological Layer A', 'a', 1), ('B', 'Ecological Layer B', 'b', 2), ('C', 'Ecological Layer C', 'c', 3);
CREATE TABLE [Entrance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Entrance] VALUES ('A', 'Entrance A', 'a', 1), ('B', 'Entrance B', 'b', 2), ('C', 'Entrance C', 'c', 3);
CREATE TABLE [FloodHazard] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [FloodHazard] VALUES ('A', 'Flood Hazard A', 'a', 1), ('B', 'Flood Hazard B', 'b', 2), ('C', 'Flood Hazard C', 'c', 3);
CREATE TABLE [ForestCoverLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ForestCoverLayer] VALUES ('A', 'Forest Cover Layer A', 'a', 1), ('B', 'Forest Cover Layer B', 'b', 2), ('C', 'Forest Cover Layer C', 'c', 3);
CREATE TABLE [ForestInventoryZone] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ForestInventoryZone] VALUES ('A', 'Forest Inventory Zone A', 'a', 1), ('B', 'Forest Inventory Zone B', 'b', 2), ('C', 'Forest Inventory Zone C', 'c', 3);
CREATE TABLE [Form] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Form] VALUES ('A', 'Form A', 'a', 1), ('B', 'Form B', 'b', 2), ('C', 'Form C', 'c', 3);
CREATE TABLE [FormSeverityImpact] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [FormSeverityImpact] VALUES ('A', 'Form Severity Impact A', 'a', 1), ('B', 'Form Severity Impact B', 'b', 2), ('C', 'Form Severity Impact C', 'c', 3);
CREATE TABLE [GroundCallMeasure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [GroundCallMeasure] VALUES ('A', 'Ground Call Measure A', 'a', 1), ('B', 'Ground Call Measure B', 'b', 2), ('C', 'Ground Call Measure C', 'c', 3);
CREATE TABLE [GroundPhotoType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [GroundPhotoType] VALUES ('A', 'Ground Photo Type A', 'a', 1), ('B', 'Ground Photo Type B', 'b', 2), ('C', 'Ground Photo Type C', 'c', 3);
CREATE TABLE [HeightCrownSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightCrownSource] VALUES ('A', 'Height Crown Source A', 'a', 1), ('B', 'Height Crown Source B', 'b', 2), ('C', 'Height Crown Source C', 'c', 3);
CREATE TABLE [HeightDiameterCurveUse] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightDiameterCurveUse] VALUES ('A', 'Height Diameter Curve Use A', 'a', 1), ('B', 'Height Diameter Curve Use B', 'b', 2), ('C', 'Height Diameter Curve Use C', 'c', 3);
CREATE TABLE [HeightSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightSource] VALUES ('C', 'Height source C', 'c', 1), ('M', 'Height source M', 'm', 2);
CREATE TABLE [HerbCoverType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HerbCoverType] VALUES ('A', 'Herb Cover Type A', 'a', 1), ('B', 'Herb Cover Type B', 'b', 2), ('C', 'Herb Cover Type C', 'c', 3);
CREATE TABLE [HerbaceousForageDegree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HerbaceousForageDegree] VALUES ('A', 'Herbaceous Forage Degree A', 'a', 1), ('B', 'Herbaceous Forage Degree B', 'b', 2), ('C', 'Herbaceous Forage Degree C', 'c', 3);
CREATE TABLE [HorizonMeasurementType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HorizonMeasurementType] VALUES ('A', 'Horizon Measurement Type A', 'a', 1), ('B', 'Horizon Measurement Type B', 'b', 2), ('C', 'Horizon Measurement Type C', 'c', 3);
CREATE TABLE [HumusForm] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HumusForm] VALUES ('A', 'Humus Form A', 'a', 1), ('B', 'Humus Form B', 'b', 2), ('C', 'Humus Form C', 'c', 3);
CREATE TABLE [InstallationStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [InstallationStatus] VALUES ('A', 'Installation Status A', 'a', 1), ('B', 'Installation Status B', 'b', 2), ('C', 'Installation Status C', 'c', 3);
CREATE TABLE [LandBaseType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandBaseType] VALUES ('A', 'Land Base Type A', 'a', 1), ('B', 'Land Base Type B', 'b', 2), ('C', 'Land Base Type C', 'c', 3);
CREATE TABLE [LandCoverClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverClass] VALUES ('A', 'Land Cover Class A', 'a', 1), ('B', 'Land Cover Class B', 'b', 2), ('C', 'Land Cover Class C', 'c', 3);
CREATE TABLE [LandCoverComponent] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverComponent] VALUES ('A', 'Land Cover Component A', 'a', 1), ('B', 'Land Cover Component B', 'b', 2), ('C', 'Land Cover Component C', 'c', 3);
CREATE TABLE [LandCoverType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverType] VALUES ('A', 'Land Cover Type A', 'a', 1), ('B', 'Land Cover Type B', 'b', 2), ('C', 'Land Cover Type C', 'c', 3);
CREATE TABLE [LandscapePosition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandscapePosition] VALUES ('A', 'Landscape Position A', 'a', 1), ('B', 'Landscape Position B', 'b', 2), ('C', 'Landscape Position C', 'c', 3);
CREATE TABLE [Layer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Layer] VALUES ('A', 'Layer A', 'a', 1), ('B', 'Layer B', 'b', 2), ('C', 'Layer C', 'c', 3);
CREATE TABLE [LeaderCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LeaderCondition] VALUES ('A', 'Leader Condition A', 'a', 1), ('B', 'Leader Condition B', 'b', 2), ('C', 'Leader Condition C', 'c', 3);
CREATE TABLE [LogGrade] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LogGrade] VALUES ('A', 'Log Grade A', 'a', 1), ('B', 'Log Grade B', 'b', 2), ('C', 'Log Grade C', 'c', 3);
CREATE TABLE [MeasurementAnomaly] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementAnomaly] VALUES ('A', 'Measurement Anomaly A', 'a', 1), ('B', 'Measurement Anomaly B', 'b', 2), ('C', 'Measurement Anomaly C', 'c', 3);
CREATE TABLE [MeasurementLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementLocation] VALUES ('A', 'Measurement Location A', 'a', 1), ('B', 'Measurement Location B', 'b', 2), ('C', 'Measurement Location C', 'c', 3);
CREATE TABLE [MeasurementStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementStatus] VALUES ('NOC', 'Not collected', 'n', 1), ('COL', 'Collected', 'c', 2), ('NIL', 'Collected, none found', 'n', 3);
CREATE TABLE [MicroPlotLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MicroPlotLayer] VALUES ('A', 'Micro Plot Layer A', 'a', 1), ('B', 'Micro Plot Layer B', 'b', 2), ('C', 'Micro Plot Layer C', 'c', 3);
CREATE TABLE [Microtopography] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Microtopography] VALUES ('A', 'Microtopography A', 'a', 1), ('B', 'Microtopography B', 'b', 2), ('C', 'Microtopography C', 'c', 3);
CREATE TABLE [ModifyingProcess] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ModifyingProcess] VALUES ('A', 'Modifying Process A', 'a', 1), ('B', 'Modifying Process B', 'b', 2), ('C', 'Modifying Process C', 'c', 3);
CREATE TABLE [MortalityBasis] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MortalityBasis] VALUES ('A', 'Mortality Basis A', 'a', 1), ('B', 'Mortality Basis B', 'b', 2), ('C', 'Mortality Basis C', 'c', 3);
CREATE TABLE [NaturalDisturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NaturalDisturbance] VALUES ('A', 'Natural Disturbance A', 'a', 1), ('B', 'Natural Disturbance B', 'b', 2), ('C', 'Natural Disturbance C', 'c', 3);
CREATE TABLE [NonVegetatedCategory] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NonVegetatedCategory] VALUES ('A', 'Non Vegetated Category A', 'a', 1), ('B', 'Non Vegetated Category B', 'b', 2), ('C', 'Non Vegetated Category C', 'c', 3);
CREATE TABLE [NvafPathologyType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NvafPathologyType] VALUES ('A', 'Nvaf Pathology Type A', 'a', 1), ('B', 'Nvaf Pathology Type B', 'b', 2), ('C', 'Nvaf Pathology Type C', 'c', 3);
CREATE TABLE [NvafPurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NvafPurpose] VALUES ('A', 'Nvaf Purpose A', 'a', 1), ('B', 'Nvaf Purpose B', 'b', 2), ('C', 'Nvaf Purpose C', 'c', 3);
CREATE TABLE [OldGrowthForest] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [OldGrowthForest] VALUES ('A', 'Old Growth Forest A', 'a', 1), ('B', 'Old Growth Forest B', 'b', 2), ('C', 'Old Growth Forest C', 'c', 3);
CREATE TABLE [PartialPlotReason] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PartialPlotReason] VALUES ('A', 'Partial Plot Reason A', 'a', 1), ('B', 'Partial Plot Reason B', 'b', 2), ('C', 'Partial Plot Reason C', 'c', 3);
CREATE TABLE [PieceShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PieceShape] VALUES ('A', 'Piece Shape A', 'a', 1), ('B', 'Piece Shape B', 'b', 2), ('C', 'Piece Shape C', 'c', 3);
CREATE TABLE [PlotCategory] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotCategory] VALUES ('IPC TD', 'Plot category IPC TD', 'i', 1), ('IPC ECO', 'Plot category IPC ECO', 'i', 2), ('IPC SM', 'Plot category IPC SM', 'i', 3), ('IPC ST', 'Plot category IPC ST', 'i', 4), ('AUX E', 'Plot category AUX E', 'a', 5), ('AUX N', 'Plot category AUX N', 'a', 6), ('AUX S', 'Plot category AUX S', 'a', 7), ('AUX W', 'Plot category AUX W', 'a', 8), ('GC', 'Plot category GC', 'g', 9);
CREATE TABLE [PlotDiagramType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotDiagramType] VALUES ('A', 'Plot Diagram Type A', 'a', 1), ('B', 'Plot Diagram Type B', 'b', 2), ('C', 'Plot Diagram Type C', 'c', 3);
CREATE TABLE [PlotMeasurementType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotMeasurementType] VALUES ('TM', 'Plot measurement TM', 't', 1), ('ECO', 'Plot measurement ECO', 'e', 2), ('SI', 'Plot measurement SI', 's', 3), ('SH', 'Plot measurement SH', 's', 4), ('CWD', 'Plot measurement CWD', 'c', 5), ('AuxE', 'Plot measurement AuxE', 'a', 6), ('AuxN', 'Plot measurement AuxN', 'a', 7), ('AuxS', 'Plot measurement AuxS', 'a', 8), ('AuxW', 'Plot measurement AuxW', 'a', 9);
CREATE TABLE [PlotSegment] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotSegment] VALUES ('A', 'Plot Segment A', 'a', 1), ('B', 'Plot Segment B', 'b', 2), ('C', 'Plot Segment C', 'c', 3);
CREATE TABLE [PlotShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotShape] VALUES ('A', 'Plot Shape A', 'a', 1), ('B', 'Plot Shape B', 'b', 2), ('C', 'Plot Shape C', 'c', 3);
CREATE TABLE [PlotTreatmentType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotTreatmentType] VALUES ('A', 'Plot Treatment Type A', 'a', 1), ('B', 'Plot Treatment Type B', 'b', 2), ('C', 'Plot Treatment Type C', 'c', 3);
CREATE TABLE [PointLocationType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PointLocationType] VALUES ('A', 'Point Location Type A', 'a', 1), ('B', 'Point Location Type B', 'b', 2), ('C', 'Point Location Type C', 'c', 3);
CREATE TABLE [ProjectRole] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ProjectRole] VALUES ('A', 'Project Role A', 'a', 1), ('B', 'Project Role B', 'b', 2), ('C', 'Project Role C', 'c', 3);
CREATE TABLE [ProjectStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ProjectStatus] VALUES ('A', 'Project Status A', 'a', 1), ('B', 'Project Status B', 'b', 2), ('C', 'Project Status C', 'c', 3);
CREATE TABLE [PruneTreeCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PruneTreeCondition] VALUES ('A', 'Prune Tree Condition A', 'a', 1), ('B', 'Prune Tree Condition B', 'b', 2), ('C', 'Prune Tree Condition C', 'c', 3);
CREATE TABLE [PspSitePurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PspSitePurpose] VALUES ('G', 'Growth sample G', 'g', 1), ('I', 'Growth sample I', 'i', 2), ('M', 'Growth sample M', 'm', 3), ('P', 'Growth sample P', 'p', 4), ('R', 'Growth sample R', 'r', 5), ('S', 'Growth sample S', 's', 6), ('T', 'Growth sample T', 't', 7);
CREATE TABLE [ReferenceFeatureType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ReferenceFeatureType] VALUES ('A', 'Reference Feature Type A', 'a', 1), ('B', 'Reference Feature Type B', 'b', 2), ('C', 'Reference Feature Type C', 'c', 3);
CREATE TABLE [ResidualTree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ResidualTree] VALUES ('A', 'Residual Tree A', 'a', 1), ('B', 'Residual Tree B', 'b', 2), ('C', 'Residual Tree C', 'c', 3);
CREATE TABLE [SampleSelectionMethodology] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SampleSelectionMethodology] VALUES ('A', 'Sample Selection Methodology A', 'a', 1), ('B', 'Sample Selection Methodology B', 'b', 2), ('C', 'Sample Selection Methodology C', 'c', 3);
CREATE TABLE [Scar] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Scar] VALUES ('A', 'Scar A', 'a', 1), ('B', 'Scar B', 'b', 2), ('C', 'Scar C', 'c', 3);
CREATE TABLE [SeverityRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SeverityRating] VALUES ('A', 'Severity Rating A', 'a', 1), ('B', 'Severity Rating B', 'b', 2), ('C', 'Severity Rating C', 'c', 3);
CREATE TABLE [ShootsVigour] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ShootsVigour] VALUES ('A', 'Shoots Vigour A', 'a', 1), ('B', 'Shoots Vigour B', 'b', 2), ('C', 'Shoots Vigour C', 'c', 3);
CREATE TABLE [ShrubExtance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ShrubExtance] VALUES ('A', 'Shrub Extance A', 'a', 1), ('B', 'Shrub Extance B', 'b', 2), ('C', 'Shrub Extance C', 'c', 3);
CREATE TABLE [SiCalcLocationCode] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiCalcLocationCode] VALUES ('I', 'Location code I', 'i', 1), ('C', 'Location code C', 'c', 2);
CREATE TABLE [SilviculturalSystem] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SilviculturalSystem] VALUES ('A', 'Silvicultural System A', 'a', 1), ('B', 'Silvicultural System B', 'b', 2), ('C', 'Silvicultural System C', 'c', 3);
CREATE TABLE [SiteCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteCondition] VALUES ('A', 'Site Condition A', 'a', 1), ('B', 'Site Condition B', 'b', 2), ('C', 'Site Condition C', 'c', 3);
CREATE TABLE [SiteDescriptionLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteDescriptionLocation] VALUES ('A', 'Site Description Location A', 'a', 1), ('B', 'Site Description Location B', 'b', 2), ('C', 'Site Description Location C', 'c', 3);
CREATE TABLE [SiteIndexSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteIndexSource] VALUES ('A', 'Site Index Source A', 'a', 1), ('B', 'Site Index Source B', 'b', 2), ('C', 'Site Index Source C', 'c', 3);
CREATE TABLE [SitePositionMeso] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SitePositionMeso] VALUES ('A', 'Site Position Meso A', 'a', 1), ('B', 'Site Position Meso B', 'b', 2), ('C', 'Site Position Meso C', 'c', 3);
CREATE TABLE [SitePurposeType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SitePurposeType] VALUES ('B', 'Sample type B', 'b', 1), ('F', 'Sample type F', 'f', 2), ('G', 'Sample type G', 'g', 3), ('M', 'Sample type M', 'm', 4), ('PSP', 'Sample type PSP', 'p', 5), ('Q', 'Sample type Q', 'q', 6), ('T', 'Sample type T', 't', 7);
CREATE TABLE [SiteStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteStatus] VALUES ('A', 'Site Status A', 'a', 1), ('B', 'Site Status B', 'b', 2), ('C', 'Site Status C', 'c', 3);
CREATE TABLE [SiteUniformity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteUniformity] VALUES ('A', 'Site Uniformity A', 'a', 1), ('B', 'Site Uniformity B', 'b', 2), ('C', 'Site Uniformity C', 'c', 3);
CREATE TABLE [SiteVisitPurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitPurpose] VALUES ('EST', 'Establishment visit', 'e', 1), ('REM', 'Remeasurement visit', 'r', 2), ('QA', 'Quality check visit', 'q', 3);
CREATE TABLE [SiteVisitResponsibility] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitResponsibility] VALUES ('A', 'Site Visit Responsibility A', 'a', 1), ('B', 'Site Visit Responsibility B', 'b', 2), ('C', 'Site Visit Responsibility C', 'c', 3);
CREATE TABLE [SiteVisitStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitStatus] VALUES ('DWNLD', 'Downloaded', 'd', 1), ('DRAFT', 'Draft', 'd', 2), ('DONE', 'Complete', 'd', 3);
CREATE TABLE [SmallTreeTallyClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SmallTreeTallyClass] VALUES ('A', 'Small Tree Tally Class A', 'a', 1), ('B', 'Small Tree Tally Class B', 'b', 2), ('C', 'Small Tree Tally Class C', 'c', 3);
CREATE TABLE [SmallWoodyDebrisClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SmallWoodyDebrisClass] VALUES ('A', 'Small Woody Debris Class A', 'a', 1), ('B', 'Small Woody Debris Class B', 'b', 2), ('C', 'Small Woody Debris Class C', 'c', 3);
CREATE TABLE [Snags] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Snags] VALUES ('A', 'Snags A', 'a', 1), ('B', 'Snags B', 'b', 2), ('C', 'Snags C', 'c', 3);
CREATE TABLE [SnagsCwdRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SnagsCwdRating] VALUES ('A', 'Snags Cwd Rating A', 'a', 1), ('B', 'Snags Cwd Rating B', 'b', 2), ('C', 'Snags Cwd Rating C', 'c', 3);
CREATE TABLE [SoilColour] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilColour] VALUES ('A', 'Soil Colour A', 'a', 1), ('B', 'Soil Colour B', 'b', 2), ('C', 'Soil Colour C', 'c', 3);
CREATE TABLE [SoilComposition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilComposition] VALUES ('A', 'Soil Composition A', 'a', 1), ('B', 'Soil Composition B', 'b', 2), ('C', 'Soil Composition C', 'c', 3);
CREATE TABLE [SoilDrainage] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilDrainage] VALUES ('A', 'Soil Drainage A', 'a', 1), ('B', 'Soil Drainage B', 'b', 2), ('C', 'Soil Drainage C', 'c', 3);
CREATE TABLE [SoilMoisture] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilMoisture] VALUES ('A', 'Soil Moisture A', 'a', 1), ('B', 'Soil Moisture B', 'b', 2), ('C', 'Soil Moisture C', 'c', 3);
CREATE TABLE [SoilMoistureRegime] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilMoistureRegime] VALUES ('A', 'Soil Moisture Regime A', 'a', 1), ('B', 'Soil Moisture Regime B', 'b', 2), ('C', 'Soil Moisture Regime C', 'c', 3);
CREATE TABLE [SoilNutrientRegime] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilNutrientRegime] VALUES ('A', 'Soil Nutrient Regime A', 'a', 1), ('B', 'Soil Nutrient Regime B', 'b', 2), ('C', 'Soil Nutrient Regime C', 'c', 3);
CREATE TABLE [SoilPitLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilPitLocation] VALUES ('A', 'Soil Pit Location A', 'a', 1), ('B', 'Soil Pit Location B', 'b', 2), ('C', 'Soil Pit Location C', 'c', 3);
CREATE TABLE [SoilSampleMethod] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilSampleMethod] VALUES ('A', 'Soil Sample Method A', 'a', 1), ('B', 'Soil Sample Method B', 'b', 2), ('C', 'Soil Sample Method C', 'c', 3);
CREATE TABLE [SoilSampleType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilSampleType] VALUES ('A', 'Soil Sample Type A', 'a', 1), ('B', 'Soil Sample Type B', 'b', 2), ('C', 'Soil Sample Type C', 'c', 3);
CREATE TABLE [SoilTexture] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilTexture] VALUES ('A', 'Soil Texture A', 'a', 1), ('B', 'Soil Texture B', 'b', 2), ('C', 'Soil Texture C', 'c', 3);
CREATE TABLE [Species] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Species] VALUES ('AT', 'Tree species AT', 'a', 1), ('BL', 'Tree species BL', 'b', 2), ('CW', 'Tree species CW', 'c', 3), ('FD', 'Tree species FD', 'f', 4), ('HW', 'Tree species HW', 'h', 5), ('PL', 'Tree species PL', 'p', 6), ('SX', 'Tree species SX', 's', 7);
CREATE TABLE [StandAge] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandAge] VALUES ('A', 'Stand Age A', 'a', 1), ('B', 'Stand Age B', 'b', 2), ('C', 'Stand Age C', 'c', 3);
CREATE TABLE [StandDisturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandDisturbance] VALUES ('A', 'Stand Disturbance A', 'a', 1), ('B', 'Stand Disturbance B', 'b', 2), ('C', 'Stand Disturbance C', 'c', 3);
CREATE TABLE [StandOrigin] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandOrigin] VALUES ('A', 'Stand Origin A', 'a', 1), ('B', 'Stand Origin B', 'b', 2), ('C', 'Stand Origin C', 'c', 3);
CREATE TABLE [StandStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandStructure] VALUES ('A', 'Stand Structure A', 'a', 1), ('B', 'Stand Structure B', 'b', 2), ('C', 'Stand Structure C', 'c', 3);
CREATE TABLE [StemMapType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemMapType] VALUES ('A', 'Stem Map Type A', 'a', 1), ('B', 'Stem Map Type B', 'b', 2), ('C', 'Stem Map Type C', 'c', 3);
CREATE TABLE [StemScar] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemScar] VALUES ('A', 'Stem Scar A', 'a', 1), ('B', 'Stem Scar B', 'b', 2), ('C', 'Stem Scar C', 'c', 3);
CREATE TABLE [StemScarSeverity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemScarSeverity] VALUES ('A', 'Stem Scar Severity A', 'a', 1), ('B', 'Stem Scar Severity B', 'b', 2), ('C', 'Stem Scar Severity C', 'c', 3);
CREATE TABLE [StructuralStages] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StructuralStages] VALUES ('A', 'Structural Stages A', 'a', 1), ('B', 'Structural Stages B', 'b', 2), ('C', 'Structural Stages C', 'c', 3);
CREATE TABLE [SubstrateLimit] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SubstrateLimit] VALUES ('A', 'Substrate Limit A', 'a', 1), ('B', 'Substrate Limit B', 'b', 2), ('C', 'Substrate Limit C', 'c', 3);
CREATE TABLE [SubstrateType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SubstrateType] VALUES ('A', 'Substrate Type A', 'a', 1), ('B', 'Substrate Type B', 'b', 2), ('C', 'Substrate Type C', 'c', 3);
CREATE TABLE [SuccessionStage] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionStage] VALUES ('A', 'Succession Stage A', 'a', 1), ('B', 'Succession Stage B', 'b', 2), ('C', 'Succession Stage C', 'c', 3);
CREATE TABLE [SuccessionStandStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionStandStructure] VALUES ('A', 'Succession Stand Structure A', 'a', 1), ('B', 'Succession Stand Structure B', 'b', 2), ('C', 'Succession Stand Structure C', 'c', 3);
CREATE TABLE [SuccessionWetlandClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionWetlandClass] VALUES ('A', 'Succession Wetland Class A', 'a', 1), ('B', 'Succession Wetland Class B', 'b', 2), ('C', 'Succession Wetland Class C', 'c', 3);
CREATE TABLE [SuccessionalStability] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionalStability] VALUES ('A', 'Successional Stability A', 'a', 1), ('B', 'Successional Stability B', 'b', 2), ('C', 'Successional Stability C', 'c', 3);
CREATE TABLE [SurfaceExpression] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurfaceExpression] VALUES ('A', 'Surface Expression A', 'a', 1), ('B', 'Surface Expression B', 'b', 2), ('C', 'Surface Expression C', 'c', 3);
CREATE TABLE [SurfaceShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurfaceShape] VALUES ('A', 'Surface Shape A', 'a', 1), ('B', 'Surface Shape B', 'b', 2), ('C', 'Surface Shape C', 'c', 3);
CREATE TABLE [SurficialMaterial] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurficialMaterial] VALUES ('A', 'Surficial Material A', 'a', 1), ('B', 'Surficial Material B', 'b', 2), ('C', 'Surficial Material C', 'c', 3);
CREATE TABLE [Sweep] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Sweep] VALUES ('A', 'Sweep A', 'a', 1), ('B', 'Sweep B', 'b', 2), ('C', 'Sweep C', 'c', 3);
CREATE TABLE [TimberSupplyArea] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyArea] VALUES ('A', 'Timber Supply Area A', 'a', 1), ('B', 'Timber Supply Area B', 'b', 2), ('C', 'Timber Supply Area C', 'c', 3);
CREATE TABLE [TimberSupplyAreaSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyAreaSource] VALUES ('A', 'Timber Supply Area Source A', 'a', 1), ('B', 'Timber Supply Area Source B', 'b', 2), ('C', 'Timber Supply Area Source C', 'c', 3);
CREATE TABLE [TimberSupplyBlock] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyBlock] VALUES ('A', 'Timber Supply Block A', 'a', 1), ('B', 'Timber Supply Block B', 'b', 2), ('C', 'Timber Supply Block C', 'c', 3);
CREATE TABLE [TopHeightSector] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TopHeightSector] VALUES ('A', 'Top Height Sector A', 'a', 1), ('B', 'Top Height Sector B', 'b', 2), ('C', 'Top Height Sector C', 'c', 3);
CREATE TABLE [TransectType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TransectType] VALUES ('A', 'Transect Type A', 'a', 1), ('B', 'Transect Type B', 'b', 2), ('C', 'Transect Type C', 'c', 3);
CREATE TABLE [TreeAge] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeAge] VALUES ('A', 'Tree Age A', 'a', 1), ('B', 'Tree Age B', 'b', 2), ('C', 'Tree Age C', 'c', 3);
CREATE TABLE [TreeClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeClass] VALUES ('A', 'Tree Class A', 'a', 1), ('B', 'Tree Class B', 'b', 2), ('C', 'Tree Class C', 'c', 3);
CREATE TABLE [TreeExtant] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeExtant] VALUES ('A', 'Tree Extant A', 'a', 1), ('B', 'Tree Extant B', 'b', 2), ('C', 'Tree Extant C', 'c', 3);
CREATE TABLE [TreeExtantStance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeExtantStance] VALUES ('A', 'Tree Extant Stance A', 'a', 1), ('B', 'Tree Extant Stance B', 'b', 2), ('C', 'Tree Extant Stance C', 'c', 3);
CREATE TABLE [TreeHarvesting] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeHarvesting] VALUES ('A', 'Tree Harvesting A', 'a', 1), ('B', 'Tree Harvesting B', 'b', 2), ('C', 'Tree Harvesting C', 'c', 3);
CREATE TABLE [TreeLossIndicator] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeLossIndicator] VALUES ('A', 'Tree Loss Indicator A', 'a', 1), ('B', 'Tree Loss Indicator B', 'b', 2), ('C', 'Tree Loss Indicator C', 'c', 3);
CREATE TABLE [TreeLossIndicatorLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeLossIndicatorLocation] VALUES ('A', 'Tree Loss Indicator Location A', 'a', 1), ('B', 'Tree Loss Indicator Location B', 'b', 2), ('C', 'Tree Loss Indicator Location C', 'c', 3);
CREATE TABLE [TreeSize] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSize] VALUES ('A', 'Tree Size A', 'a', 1), ('B', 'Tree Size B', 'b', 2), ('C', 'Tree Size C', 'c', 3);
CREATE TABLE [TreeSpecies] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSpecies] VALUES ('AT', 'Tree species AT', 'a', 1), ('BL', 'Tree species BL', 'b', 2), ('CW', 'Tree species CW', 'c', 3), ('FD', 'Tree species FD', 'f', 4), ('HW', 'Tree species HW', 'h', 5), ('PL', 'Tree species PL', 'p', 6), ('SX', 'Tree species SX', 's', 7);
CREATE TABLE [TreeSpeciesGrading] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSpeciesGrading] VALUES ('A', 'Tree Species Grading A', 'a', 1), ('B', 'Tree Species Grading B', 'b', 2), ('C', 'Tree Species Grading C', 'c', 3);
CREATE TABLE [TreeStance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeStance] VALUES ('A', 'Tree Stance A', 'a', 1), ('B', 'Tree Stance B', 'b', 2), ('C', 'Tree Stance C', 'c', 3);
CREATE TABLE [TreeSuppression] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSuppression] VALUES ('A', 'Tree Suppression A', 'a', 1), ('B', 'Tree Suppression B', 'b', 2), ('C', 'Tree Suppression C', 'c', 3);
CREATE TABLE [TreeTagCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeTagCondition] VALUES ('A', 'Tree Tag Condition A', 'a', 1), ('B', 'Tree Tag Condition B', 'b', 2), ('C', 'Tree Tag Condition C', 'c', 3);
CREATE TABLE [ValidationResultType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ValidationResultType] VALUES ('A', 'Validation Result Type A', 'a', 1), ('B', 'Validation Result Type B', 'b', 2), ('C', 'Validation Result Type C', 'c', 3);
CREATE TABLE [VegetativeCoverOrigin] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeCoverOrigin] VALUES ('A', 'Vegetative Cover Origin A', 'a', 1), ('B', 'Vegetative Cover Origin B', 'b', 2), ('C', 'Vegetative Cover Origin C', 'c', 3);
CREATE TABLE [VegetativeLifeforms] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeLifeforms] VALUES ('A', 'Vegetative Lifeforms A', 'a', 1), ('B', 'Vegetative Lifeforms B', 'b', 2), ('C', 'Vegetative Lifeforms C', 'c', 3);
CREATE TABLE [VegetativeRegeneration] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeRegeneration] VALUES ('A', 'Vegetative Regeneration A', 'a', 1), ('B', 'Vegetative Regeneration B', 'b', 2), ('C', 'Vegetative Regeneration C', 'c', 3);
CREATE TABLE [VerticalComplexity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VerticalComplexity] VALUES ('A', 'Vertical Complexity A', 'a', 1), ('B', 'Vertical Complexity B', 'b', 2), ('C', 'Vertical Complexity C', 'c', 3);
CREATE TABLE [VerticalStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VerticalStructure] VALUES ('A', 'Vertical Structure A', 'a', 1), ('B', 'Vertical Structure B', 'b', 2), ('C', 'Vertical Structure C', 'c', 3);
CREATE TABLE [WalkthroughTree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WalkthroughTree] VALUES ('A', 'Walkthrough Tree A', 'a', 1), ('B', 'Walkthrough Tree B', 'b', 2), ('C', 'Walkthrough Tree C', 'c', 3);
CREATE TABLE [WildlifeSpecies] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WildlifeSpecies] VALUES ('A', 'Wildlife Species A', 'a', 1), ('B', 'Wildlife Species B', 'b', 2), ('C', 'Wildlife Species C', 'c', 3);
CREATE TABLE [WildlifeUse] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WildlifeUse] VALUES ('A', 'Wildlife Use A', 'a', 1), ('B', 'Wildlife Use B', 'b', 2), ('C', 'Wildlife Use C', 'c', 3);
CREATE TABLE [WoodCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WoodCondition] VALUES ('A', 'Wood Condition A', 'a', 1), ('B', 'Wood Condition B', 'b', 2), ('C', 'Wood Condition C', 'c', 3);
CREATE TABLE [YesBlank] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [YesBlank] VALUES ('Y', 'Yes', 'y', 1);
CREATE TABLE [YesNo] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [YesNo] VALUES ('Y', 'Yes', 'y', 1), ('N', 'No', 'n', 2);

-- Structured tables (SELECT * is mapped by position: the column order is the query model's).
CREATE TABLE [BasalAreaFactorValue] (Id INT PRIMARY KEY, BafValue REAL NOT NULL, BafDisplay NVARCHAR(10), PlotRadiusFactorToCenter NVARCHAR(20) NOT NULL, PlotRadiusFactorToFace NVARCHAR(20) NOT NULL, Band NVARCHAR(10), Sort INT, HotKey NVARCHAR(5));
INSERT INTO [BasalAreaFactorValue] VALUES
  (1, 5.0, '5', '1.0', '1.1', 'A', 1, '5'),
  (2, 10.0, '10', '2.0', '2.1', 'B', 2, '1');
CREATE TABLE [BasalAreaFactorValueGroundCall] (Id INT PRIMARY KEY, BafValue REAL NOT NULL, BafDisplay NVARCHAR(10), PlotRadiusFactorToCenter NVARCHAR(20) NOT NULL, PlotRadiusFactorToFace NVARCHAR(20) NOT NULL, Band NVARCHAR(10), Sort INT, HotKey NVARCHAR(5));
INSERT INTO [BasalAreaFactorValueGroundCall] VALUES
  (1, 4.0, '4', '1.0', '1.1', 'A', 1, '4'),
  (2, 8.0, '8', '2.0', '2.1', 'B', 2, '8');
CREATE TABLE [BioGeoClimatic] (Id INT PRIMARY KEY, Zone NVARCHAR(10) NOT NULL, Subzone NVARCHAR(10) NOT NULL, Variant NVARCHAR(10), Phase NVARCHAR(10), NaturalDisturbance NVARCHAR(10) NOT NULL, ZoneName NVARCHAR(50) NOT NULL, SubzoneName NVARCHAR(50) NOT NULL, VariantName NVARCHAR(50), PhaseName NVARCHAR(50), Notes NVARCHAR(100), Sort INT, HotKey NVARCHAR(5));
INSERT INTO [BioGeoClimatic] VALUES
  (1, 'ZA', 'aa', '1', NULL, 'A', 'Zone A', 'Subzone aa', 'Variant 1', NULL, NULL, 1, NULL),
  (2, 'ZA', 'ab', NULL, NULL, 'B', 'Zone A', 'Subzone ab', NULL, NULL, NULL, 2, NULL),
  (3, 'ZB', 'ba', '1', 'a', 'A', 'Zone B', 'Subzone ba', 'Variant 1', 'Phase a', NULL, 3, NULL);
CREATE TABLE [SiteSeries] (Id INT PRIMARY KEY, BioGeoClimaticId INT NOT NULL, Series NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [SiteSeries] VALUES
  (1, 1, '01', 1, NULL),
  (2, 1, '02', 2, NULL),
  (3, 2, '01', 1, NULL),
  (4, 3, '01', 1, NULL);
CREATE TABLE [CallGradeCriteria] (Id UNIQUEIDENTIFIER PRIMARY KEY, TreeSpeciesGrading NVARCHAR(10), LogGrade NVARCHAR(10) NOT NULL, MinimumLogLength REAL NOT NULL, MinimumNetFactor REAL NOT NULL, MinimumTreeDiameter REAL NOT NULL, MaximumTreeDiameter REAL NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [CallGradeCriteria] VALUES
  ('5d0a0000-0000-4000-8000-000000000001', 'A', 'A', 3.0, 50.0, 10.0, 999.0, 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000002', 'A', 'B', 2.0, 30.0, 5.0, 999.0, 2, NULL);
CREATE TABLE [DamageAgentSeverityRating] (Id UNIQUEIDENTIFIER PRIMARY KEY, DamageAgent NVARCHAR(10) NOT NULL, TreeLossIndicator NVARCHAR(10), DamageAgentSeverity NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [DamageAgentSeverityRating] VALUES
  ('5d0a0000-0000-4000-8000-000000000003', 'A', NULL, 'A', 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000004', 'B', 'A', 'B', 2, NULL);
CREATE TABLE [DamageAgentSeverityRatingAll] (Id UNIQUEIDENTIFIER PRIMARY KEY, DamageAgent NVARCHAR(10) NOT NULL, TreeLossIndicator NVARCHAR(10), DamageAgentSeverity NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [DamageAgentSeverityRatingAll] VALUES
  ('5d0a0000-0000-4000-8000-000000000005', 'A', NULL, 'A', 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000006', 'B', 'A', 'B', 2, NULL);
CREATE TABLE [DimensionLimits] (Species NVARCHAR(10) NOT NULL PRIMARY KEY, MaxAge INT NOT NULL, MaxHt REAL NOT NULL, MaxDbh REAL NOT NULL, HtDbhRatio REAL NOT NULL);
INSERT INTO [DimensionLimits] VALUES
  ('AT', 300, 50.0, 150.0, 2.0),
  ('BL', 300, 50.0, 150.0, 2.0),
  ('CW', 300, 50.0, 150.0, 2.0),
  ('FD', 300, 50.0, 150.0, 2.0),
  ('HW', 300, 50.0, 150.0, 2.0),
  ('PL', 300, 50.0, 150.0, 2.0),
  ('SX', 300, 50.0, 150.0, 2.0);
CREATE TABLE [LandCoverClassification] (Id UNIQUEIDENTIFIER PRIMARY KEY, LandBaseType NVARCHAR(10), LandCoverType NVARCHAR(10), LandscapePosition NVARCHAR(10), LandCoverComponent NVARCHAR(10), NonVegetatedCategory NVARCHAR(10), Sort INT, HotKey NVARCHAR(5));
INSERT INTO [LandCoverClassification] VALUES
  ('5d0a0000-0000-4000-8000-000000000007', 'A', 'A', 'A', 'A', NULL, 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000008', 'B', 'B', 'B', NULL, 'A', 2, NULL);
CREATE TABLE [ProgramPurpose] (Id UNIQUEIDENTIFIER PRIMARY KEY, BusinessProgram NVARCHAR(10) NOT NULL, SitePurposeType NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [ProgramPurpose] VALUES
  ('5d0a0000-0000-4000-8000-000000000009', 'INV', 'B', 1, NULL),
  ('5d0a0000-0000-4000-8000-00000000000a', 'INV', 'F', 2, NULL),
  ('5d0a0000-0000-4000-8000-00000000000b', 'INV', 'M', 3, NULL),
  ('5d0a0000-0000-4000-8000-00000000000c', 'INV', 'Q', 4, NULL),
  ('5d0a0000-0000-4000-8000-00000000000d', 'INV', 'T', 5, NULL),
  ('5d0a0000-0000-4000-8000-00000000000e', 'GRW', 'PSP', 6, NULL),
  ('5d0a0000-0000-4000-8000-00000000000f', 'GCL', 'G', 7, NULL);
CREATE TABLE [SeverityRatingAllowedValue] (Id UNIQUEIDENTIFIER PRIMARY KEY, DamageAgentSeverity NVARCHAR(10) NOT NULL, Low NVARCHAR(10), High NVARCHAR(10), Meaning NVARCHAR(50), Sort INT, HotKey NVARCHAR(5));
INSERT INTO [SeverityRatingAllowedValue] VALUES
  ('5d0a0000-0000-4000-8000-000000000010', 'A', '0', '100', 'Percent', 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000011', 'B', '1', '3', 'Class', 2, NULL);
CREATE TABLE [TreeSpeciesGradingXRef] (Id UNIQUEIDENTIFIER PRIMARY KEY, TreeSpecies NVARCHAR(10) NOT NULL, TreeSpeciesGrading NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [TreeSpeciesGradingXRef] VALUES
  ('5d0a0000-0000-4000-8000-000000000012', 'AT', 'A', 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000013', 'BL', 'B', 2, NULL),
  ('5d0a0000-0000-4000-8000-000000000014', 'CW', 'A', 3, NULL),
  ('5d0a0000-0000-4000-8000-000000000015', 'FD', 'B', 4, NULL),
  ('5d0a0000-0000-4000-8000-000000000016', 'HW', 'A', 5, NULL),
  ('5d0a0000-0000-4000-8000-000000000017', 'PL', 'B', 6, NULL),
  ('5d0a0000-0000-4000-8000-000000000018', 'SX', 'A', 7, NULL);
CREATE TABLE [VegetativePhenologicalClass] (Id UNIQUEIDENTIFIER PRIMARY KEY, PhenologicalClass NVARCHAR(10) NOT NULL, Description NVARCHAR(100), ConiferOrDeciduous NVARCHAR(5) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [VegetativePhenologicalClass] VALUES
  ('5d0a0000-0000-4000-8000-000000000019', 'A', 'Class A', 'C', 1, NULL),
  ('5d0a0000-0000-4000-8000-00000000001a', 'B', 'Class B', 'D', 2, NULL);
-- VegetativeSpecies also feeds HerbAndMossSpecies, TreeAndShrubSpecies and ShrubSpecies by Lifeform (LookupCache).
CREATE TABLE [VegetativeSpecies] (Value NVARCHAR(20) NOT NULL PRIMARY KEY, Description NVARCHAR(100), LatinName NVARCHAR(100) NOT NULL, Lifeform NVARCHAR(5) NOT NULL, TreeSpecies NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [VegetativeSpecies] VALUES
  ('VSA', 'Plant A', 'Planta prima', '1', 'FD', 1, NULL),
  ('VSB', 'Plant B', 'Planta secunda', '3', '', 2, NULL),
  ('VSC', 'Plant C', 'Planta tertia', '5', '', 3, NULL),
  ('VSD', 'Plant D', 'Planta quarta', '9', '', 4, NULL),
  ('UNKNOWN', 'Unknown plant', 'Ignota', '0', '', 5, NULL);

-- Exactly one row: LookupRepository.ValidationVersionId reads it with Single().
CREATE TABLE [ValidationRulesetVersion] (Id UNIQUEIDENTIFIER PRIMARY KEY, Comments NVARCHAR(200), VersionNumber NVARCHAR(20) NOT NULL, BusinessProgram NVARCHAR(10), EffectiveDate DATETIME, ExpiryDate DATETIME);
INSERT INTO [ValidationRulesetVersion] VALUES
  ('5d0a0000-0000-4000-8000-00000000001b', 'Rule set of the start-up data', '1.4', 'INV', '2020-01-01 00:00:00', NULL);

COMMIT;

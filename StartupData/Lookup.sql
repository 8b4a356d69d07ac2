-- Lookup database of SYDAFEN: the code tables the jobs read (Value, Description, HotKey, Sort) and the
-- structured tables of LookupRepository, with a few plain invented rows each. The build turns this script
-- into the SQLite file that the SQL Server Compact stand-in opens (StartupData.targets). Declared types are
-- the ones the stand-in hands back as the CLR types the query models cast to (INT, REAL, UNIQUEIDENTIFIER).

PRAGMA page_size = 1024;
BEGIN TRANSACTION;

-- Code tables (LookupName constants, read by LookupRepository.Codes/Description/CodeValues). Each holds codes of the
-- form its fields and rules take: digits where the field takes digits only, the codes the program itself writes or
-- tests (PlotSegment FULL/HALF/QTR, PlotShape CI/RE/SQ, extant/stance L S, ...); hot keys are upper case, as the code
-- buttons and the grid match the upper-cased key.
CREATE TABLE [AccessIssue] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AccessIssue] VALUES ('A', 'Access Issue A', 'A', 1), ('B', 'Access Issue B', 'B', 2), ('C', 'Access Issue C', 'C', 3);
CREATE TABLE [AccessType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AccessType] VALUES ('A', 'Access Type A', 'A', 1), ('B', 'Access Type B', 'B', 2), ('C', 'Access Type C', 'C', 3);
CREATE TABLE [AgeMeasure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeMeasure] VALUES ('A', 'Age Measure A', 'A', 1), ('B', 'Age Measure B', 'B', 2), ('C', 'Age Measure C', 'C', 3);
CREATE TABLE [AgeMeasureGroundCall] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeMeasureGroundCall] VALUES ('A', 'Age Measure Ground Call A', 'A', 1), ('B', 'Age Measure Ground Call B', 'B', 2), ('C', 'Age Measure Ground Call C', 'C', 3);
CREATE TABLE [AgeSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AgeSource] VALUES ('A', 'Age Source A', 'A', 1), ('B', 'Age Source B', 'B', 2), ('C', 'Age Source C', 'C', 3);
CREATE TABLE [AssessmentType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [AssessmentType] VALUES ('A', 'Assessment Type A', 'A', 1), ('B', 'Assessment Type B', 'B', 2), ('C', 'Assessment Type C', 'C', 3);
CREATE TABLE [BarkRetention] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BarkRetention] VALUES ('1', 'Bark Retention 1', '1', 1), ('2', 'Bark Retention 2', '2', 2), ('3', 'Bark Retention 3', '3', 3);
CREATE TABLE [BasalDiameterClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BasalDiameterClass] VALUES ('1', 'Basal Diameter Class 1', '1', 1), ('2', 'Basal Diameter Class 2', '2', 2), ('3', 'Basal Diameter Class 3', '3', 3);
CREATE TABLE [BusinessProgram] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [BusinessProgram] VALUES ('INV', 'Inventory program', 'I', 1), ('GRW', 'Growth program', 'G', 2), ('GCL', 'Call program', 'G', 3);
CREATE TABLE [CanopyGaps] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CanopyGaps] VALUES ('A', 'Canopy Gaps A', 'A', 1), ('B', 'Canopy Gaps B', 'B', 2), ('C', 'Canopy Gaps C', 'C', 3);
CREATE TABLE [CertaintyRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CertaintyRating] VALUES ('A', 'Certainty Rating A', 'A', 1), ('B', 'Certainty Rating B', 'B', 2), ('C', 'Certainty Rating C', 'C', 3);
CREATE TABLE [CertificationType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CertificationType] VALUES ('A', 'Certification Type A', 'A', 1), ('B', 'Certification Type B', 'B', 2), ('C', 'Certification Type C', 'C', 3);
CREATE TABLE [CoordinateSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CoordinateSource] VALUES ('A', 'Coordinate Source A', 'A', 1), ('B', 'Coordinate Source B', 'B', 2), ('C', 'Coordinate Source C', 'C', 3);
CREATE TABLE [CrownClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownClass] VALUES ('D', 'Crown class D', 'D', 1), ('C', 'Crown class C', 'C', 2), ('I', 'Crown class I', 'I', 3), ('S', 'Crown class S', 'S', 4), ('H', 'Crown class H', 'H', 5);
CREATE TABLE [CrownCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownCondition] VALUES ('1', 'Crown Condition 1', '1', 1), ('2', 'Crown Condition 2', '2', 2), ('3', 'Crown Condition 3', '3', 3);
CREATE TABLE [CrownLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [CrownLayer] VALUES ('A', 'Crown Layer A', 'A', 1), ('B', 'Crown Layer B', 'B', 2), ('C', 'Crown Layer C', 'C', 3);
CREATE TABLE [DamageAgent] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DamageAgent] VALUES ('A', 'Damage Agent A', 'A', 1), ('B', 'Damage Agent B', 'B', 2), ('C', 'Damage Agent C', 'C', 3);
CREATE TABLE [DamageAgentSeverity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DamageAgentSeverity] VALUES ('A', 'Damage Agent Severity A', 'A', 1), ('B', 'Damage Agent Severity B', 'B', 2), ('C', 'Damage Agent Severity C', 'C', 3);
CREATE TABLE [DecayClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayClass] VALUES ('1', 'Decay Class 1', '1', 1), ('2', 'Decay Class 2', '2', 2), ('3', 'Decay Class 3', '3', 3);
CREATE TABLE [DecayShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayShape] VALUES ('A', 'Decay Shape A', 'A', 1), ('B', 'Decay Shape B', 'B', 2), ('C', 'Decay Shape C', 'C', 3);
CREATE TABLE [DecayType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DecayType] VALUES ('A', 'Decay Type A', 'A', 1), ('B', 'Decay Type B', 'B', 2), ('C', 'Decay Type C', 'C', 3);
CREATE TABLE [DiameterSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DiameterSource] VALUES ('C', 'Diameter source C', 'C', 1), ('M', 'Diameter source M', 'M', 2);
CREATE TABLE [DistanceTarget] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DistanceTarget] VALUES ('A', 'Distance Target A', 'A', 1), ('B', 'Distance Target B', 'B', 2), ('C', 'Distance Target C', 'C', 3);
CREATE TABLE [Disturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Disturbance] VALUES ('A', 'Disturbance A', 'A', 1), ('B', 'Disturbance B', 'B', 2), ('C', 'Disturbance C', 'C', 3);
CREATE TABLE [DownTreePosition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [DownTreePosition] VALUES ('A', 'Down Tree Position A', 'A', 1), ('B', 'Down Tree Position B', 'B', 2), ('C', 'Down Tree Position C', 'C', 3);
CREATE TABLE [EcologicalLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [EcologicalLayer] VALUES ('A', 'Ecological Layer A', 'A', 1), ('B', 'Ecological Layer B', 'B', 2), ('C', 'Ecological Layer C', 'C', 3);
CREATE TABLE [Entrance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Entrance] VALUES ('A', 'Entrance A', 'A', 1), ('B', 'Entrance B', 'B', 2), ('C', 'Entrance C', 'C', 3);
CREATE TABLE [FloodHazard] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [FloodHazard] VALUES ('A', 'Flood Hazard A', 'A', 1), ('B', 'Flood Hazard B', 'B', 2), ('C', 'Flood Hazard C', 'C', 3);
CREATE TABLE [ForestCoverLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ForestCoverLayer] VALUES ('A', 'Forest Cover Layer A', 'A', 1), ('B', 'Forest Cover Layer B', 'B', 2), ('C', 'Forest Cover Layer C', 'C', 3);
CREATE TABLE [ForestInventoryZone] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ForestInventoryZone] VALUES ('A', 'Forest Inventory Zone A', 'A', 1), ('B', 'Forest Inventory Zone B', 'B', 2), ('C', 'Forest Inventory Zone C', 'C', 3);
CREATE TABLE [Form] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Form] VALUES ('A', 'Form A', 'A', 1), ('B', 'Form B', 'B', 2), ('C', 'Form C', 'C', 3);
CREATE TABLE [FormSeverityImpact] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [FormSeverityImpact] VALUES ('A', 'Form Severity Impact A', 'A', 1), ('B', 'Form Severity Impact B', 'B', 2), ('C', 'Form Severity Impact C', 'C', 3);
CREATE TABLE [GroundCallMeasure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [GroundCallMeasure] VALUES ('C', 'Ground Call Measure C', 'C', 1), ('M', 'Ground Call Measure M', 'M', 2);
CREATE TABLE [GroundPhotoType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [GroundPhotoType] VALUES ('A', 'Ground Photo Type A', 'A', 1), ('B', 'Ground Photo Type B', 'B', 2), ('C', 'Ground Photo Type C', 'C', 3);
CREATE TABLE [HeightCrownSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightCrownSource] VALUES ('A', 'Height Crown Source A', 'A', 1), ('B', 'Height Crown Source B', 'B', 2), ('C', 'Height Crown Source C', 'C', 3);
CREATE TABLE [HeightDiameterCurveUse] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightDiameterCurveUse] VALUES ('A', 'Height Diameter Curve Use A', 'A', 1), ('B', 'Height Diameter Curve Use B', 'B', 2), ('C', 'Height Diameter Curve Use C', 'C', 3);
CREATE TABLE [HeightSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HeightSource] VALUES ('C', 'Height source C', 'C', 1), ('M', 'Height source M', 'M', 2);
CREATE TABLE [HerbCoverType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HerbCoverType] VALUES ('A', 'Herb Cover Type A', 'A', 1), ('B', 'Herb Cover Type B', 'B', 2), ('C', 'Herb Cover Type C', 'C', 3);
CREATE TABLE [HerbaceousForageDegree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HerbaceousForageDegree] VALUES ('A', 'Herbaceous Forage Degree A', 'A', 1), ('B', 'Herbaceous Forage Degree B', 'B', 2), ('C', 'Herbaceous Forage Degree C', 'C', 3);
CREATE TABLE [HorizonMeasurementType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HorizonMeasurementType] VALUES ('A', 'Horizon Measurement Type A', 'A', 1), ('B', 'Horizon Measurement Type B', 'B', 2), ('C', 'Horizon Measurement Type C', 'C', 3);
CREATE TABLE [HumusForm] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [HumusForm] VALUES ('A', 'Humus Form A', 'A', 1), ('B', 'Humus Form B', 'B', 2), ('C', 'Humus Form C', 'C', 3);
CREATE TABLE [InstallationStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [InstallationStatus] VALUES ('A', 'Installation Status A', 'A', 1), ('B', 'Installation Status B', 'B', 2), ('C', 'Installation Status C', 'C', 3);
CREATE TABLE [LandBaseType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandBaseType] VALUES ('A', 'Land Base Type A', 'A', 1), ('B', 'Land Base Type B', 'B', 2), ('C', 'Land Base Type C', 'C', 3);
CREATE TABLE [LandCoverClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverClass] VALUES ('A', 'Land Cover Class A', 'A', 1), ('B', 'Land Cover Class B', 'B', 2), ('C', 'Land Cover Class C', 'C', 3);
CREATE TABLE [LandCoverComponent] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverComponent] VALUES ('A', 'Land Cover Component A', 'A', 1), ('B', 'Land Cover Component B', 'B', 2), ('C', 'Land Cover Component C', 'C', 3);
CREATE TABLE [LandCoverType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandCoverType] VALUES ('A', 'Land Cover Type A', 'A', 1), ('B', 'Land Cover Type B', 'B', 2), ('C', 'Land Cover Type C', 'C', 3);
CREATE TABLE [LandscapePosition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LandscapePosition] VALUES ('A', 'Landscape Position A', 'A', 1), ('B', 'Landscape Position B', 'B', 2), ('C', 'Landscape Position C', 'C', 3);
CREATE TABLE [Layer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Layer] VALUES ('1', 'Layer 1', '1', 1), ('2', 'Layer 2', '2', 2), ('3', 'Layer 3', '3', 3);
CREATE TABLE [LeaderCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LeaderCondition] VALUES ('A', 'Leader Condition A', 'A', 1), ('B', 'Leader Condition B', 'B', 2), ('C', 'Leader Condition C', 'C', 3);
CREATE TABLE [LogGrade] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [LogGrade] VALUES ('A', 'Log Grade A', 'A', 1), ('B', 'Log Grade B', 'B', 2), ('C', 'Log Grade C', 'C', 3);
CREATE TABLE [MeasurementAnomaly] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementAnomaly] VALUES ('A', 'Measurement Anomaly A', 'A', 1), ('B', 'Measurement Anomaly B', 'B', 2), ('C', 'Measurement Anomaly C', 'C', 3);
CREATE TABLE [MeasurementLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementLocation] VALUES ('P', 'Measurement Location P', 'P', 1), ('D', 'Measurement Location D', 'D', 2);
CREATE TABLE [MeasurementStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MeasurementStatus] VALUES ('NOC', 'Not Collected', 'N', 1), ('COL', 'Collected', 'C', 2), ('NIL', 'Collected, none found', 'N', 3);
CREATE TABLE [MicroPlotLayer] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MicroPlotLayer] VALUES ('A', 'Micro Plot Layer A', 'A', 1), ('B', 'Micro Plot Layer B', 'B', 2), ('C', 'Micro Plot Layer C', 'C', 3);
CREATE TABLE [Microtopography] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Microtopography] VALUES ('A', 'Microtopography A', 'A', 1), ('B', 'Microtopography B', 'B', 2), ('C', 'Microtopography C', 'C', 3);
CREATE TABLE [ModifyingProcess] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ModifyingProcess] VALUES ('A', 'Modifying Process A', 'A', 1), ('B', 'Modifying Process B', 'B', 2), ('C', 'Modifying Process C', 'C', 3);
CREATE TABLE [MortalityBasis] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [MortalityBasis] VALUES ('A', 'Mortality Basis A', 'A', 1), ('B', 'Mortality Basis B', 'B', 2), ('C', 'Mortality Basis C', 'C', 3);
CREATE TABLE [NaturalDisturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NaturalDisturbance] VALUES ('A', 'Natural Disturbance A', 'A', 1), ('B', 'Natural Disturbance B', 'B', 2), ('C', 'Natural Disturbance C', 'C', 3);
CREATE TABLE [NonVegetatedCategory] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NonVegetatedCategory] VALUES ('A', 'Non Vegetated Category A', 'A', 1), ('B', 'Non Vegetated Category B', 'B', 2), ('C', 'Non Vegetated Category C', 'C', 3);
CREATE TABLE [NvafPathologyType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NvafPathologyType] VALUES ('A', 'Nvaf Pathology Type A', 'A', 1), ('B', 'Nvaf Pathology Type B', 'B', 2), ('C', 'Nvaf Pathology Type C', 'C', 3);
CREATE TABLE [NvafPurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [NvafPurpose] VALUES ('A', 'Nvaf Purpose A', 'A', 1), ('B', 'Nvaf Purpose B', 'B', 2), ('C', 'Nvaf Purpose C', 'C', 3);
CREATE TABLE [OldGrowthForest] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [OldGrowthForest] VALUES ('A', 'Old Growth Forest A', 'A', 1), ('B', 'Old Growth Forest B', 'B', 2), ('C', 'Old Growth Forest C', 'C', 3);
CREATE TABLE [PartialPlotReason] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PartialPlotReason] VALUES ('NORM', 'Partial Plot Reason NORM', 'N', 1), ('SPLIT', 'Partial Plot Reason SPLIT', 'S', 2), ('BOUNDARY', 'Partial Plot Reason BOUNDARY', 'B', 3);
CREATE TABLE [PieceShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PieceShape] VALUES ('A', 'Piece Shape A', 'A', 1), ('B', 'Piece Shape B', 'B', 2), ('C', 'Piece Shape C', 'C', 3);
CREATE TABLE [PlotCategory] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotCategory] VALUES ('IPC TD', 'Plot category IPC TD', 'I', 1), ('IPC ECO', 'Plot category IPC ECO', 'I', 2), ('IPC SM', 'Plot category IPC SM', 'I', 3), ('IPC ST', 'Plot category IPC ST', 'I', 4), ('AUX E', 'Plot category AUX E', 'A', 5), ('AUX N', 'Plot category AUX N', 'A', 6), ('AUX S', 'Plot category AUX S', 'A', 7), ('AUX W', 'Plot category AUX W', 'A', 8), ('GC', 'Plot category GC', 'G', 9);
CREATE TABLE [PlotDiagramType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotDiagramType] VALUES ('A', 'Plot Diagram Type A', 'A', 1), ('B', 'Plot Diagram Type B', 'B', 2), ('C', 'Plot Diagram Type C', 'C', 3);
CREATE TABLE [PlotMeasurementType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotMeasurementType] VALUES ('TM', 'Plot measurement TM', 'T', 1), ('ECO', 'Plot measurement ECO', 'E', 2), ('SI', 'Plot measurement SI', 'S', 3), ('SH', 'Plot measurement SH', 'S', 4), ('CWD', 'Plot measurement CWD', 'C', 5), ('AuxE', 'Plot measurement AuxE', 'A', 6), ('AuxN', 'Plot measurement AuxN', 'A', 7), ('AuxS', 'Plot measurement AuxS', 'A', 8), ('AuxW', 'Plot measurement AuxW', 'A', 9), ('HAM', 'Plot measurement HAM', 'H', 10), ('RS', 'Plot measurement RS', 'R', 11), ('SD', 'Plot measurement SD', 'S', 12), ('SFA', 'Plot measurement SFA', 'S', 13), ('SHRUBT', 'Plot measurement SHRUBT', 'S', 14), ('SLTT', 'Plot measurement SLTT', 'S', 15), ('SS', 'Plot measurement SS', 'S', 16), ('SURFS', 'Plot measurement SURFS', 'S', 17), ('STUMPT', 'Plot measurement STUMPT', 'S', 18), ('SWD', 'Plot measurement SWD', 'S', 19), ('TAS', 'Plot measurement TAS', 'T', 20);
CREATE TABLE [PlotSegment] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotSegment] VALUES ('FULL', 'Plot Segment FULL', 'F', 1), ('HALF', 'Plot Segment HALF', 'H', 2), ('QTR', 'Plot Segment QTR', 'Q', 3);
CREATE TABLE [PlotShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotShape] VALUES ('CI', 'Plot Shape CI', 'C', 1), ('RE', 'Plot Shape RE', 'R', 2), ('SQ', 'Plot Shape SQ', 'S', 3);
CREATE TABLE [PlotTreatmentType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PlotTreatmentType] VALUES ('A', 'Plot Treatment Type A', 'A', 1), ('B', 'Plot Treatment Type B', 'B', 2), ('C', 'Plot Treatment Type C', 'C', 3);
CREATE TABLE [PointLocationType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PointLocationType] VALUES ('A', 'Point Location Type A', 'A', 1), ('B', 'Point Location Type B', 'B', 2), ('C', 'Point Location Type C', 'C', 3);
CREATE TABLE [ProjectRole] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ProjectRole] VALUES ('A', 'Project Role A', 'A', 1), ('B', 'Project Role B', 'B', 2), ('C', 'Project Role C', 'C', 3);
CREATE TABLE [ProjectStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ProjectStatus] VALUES ('A', 'Project Status A', 'A', 1), ('B', 'Project Status B', 'B', 2), ('C', 'Project Status C', 'C', 3);
CREATE TABLE [PruneTreeCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PruneTreeCondition] VALUES ('A', 'Prune Tree Condition A', 'A', 1), ('B', 'Prune Tree Condition B', 'B', 2), ('C', 'Prune Tree Condition C', 'C', 3);
CREATE TABLE [PspSitePurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [PspSitePurpose] VALUES ('G', 'Growth sample G', 'G', 1), ('I', 'Growth sample I', 'I', 2), ('M', 'Growth sample M', 'M', 3), ('P', 'Growth sample P', 'P', 4), ('R', 'Growth sample R', 'R', 5), ('S', 'Growth sample S', 'S', 6), ('T', 'Growth sample T', 'T', 7);
CREATE TABLE [ReferenceFeatureType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ReferenceFeatureType] VALUES ('A', 'Reference Feature Type A', 'A', 1), ('B', 'Reference Feature Type B', 'B', 2), ('C', 'Reference Feature Type C', 'C', 3);
CREATE TABLE [ResidualTree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ResidualTree] VALUES ('A', 'Residual Tree A', 'A', 1), ('B', 'Residual Tree B', 'B', 2), ('C', 'Residual Tree C', 'C', 3);
CREATE TABLE [SampleSelectionMethodology] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SampleSelectionMethodology] VALUES ('A', 'Sample Selection Methodology A', 'A', 1), ('B', 'Sample Selection Methodology B', 'B', 2), ('C', 'Sample Selection Methodology C', 'C', 3);
CREATE TABLE [Scar] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Scar] VALUES ('A', 'Scar A', 'A', 1), ('B', 'Scar B', 'B', 2), ('C', 'Scar C', 'C', 3);
CREATE TABLE [SeverityRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SeverityRating] VALUES ('A', 'Severity Rating A', 'A', 1), ('B', 'Severity Rating B', 'B', 2), ('C', 'Severity Rating C', 'C', 3);
CREATE TABLE [ShootsVigour] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ShootsVigour] VALUES ('A', 'Shoots Vigour A', 'A', 1), ('B', 'Shoots Vigour B', 'B', 2), ('C', 'Shoots Vigour C', 'C', 3);
CREATE TABLE [ShrubExtance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ShrubExtance] VALUES ('A', 'Shrub Extance A', 'A', 1), ('B', 'Shrub Extance B', 'B', 2), ('C', 'Shrub Extance C', 'C', 3);
CREATE TABLE [SiCalcLocationCode] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiCalcLocationCode] VALUES ('I', 'Location code I', 'I', 1), ('C', 'Location code C', 'C', 2);
CREATE TABLE [SilviculturalSystem] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SilviculturalSystem] VALUES ('A', 'Silvicultural System A', 'A', 1), ('B', 'Silvicultural System B', 'B', 2), ('C', 'Silvicultural System C', 'C', 3);
CREATE TABLE [SiteCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteCondition] VALUES ('A', 'Site Condition A', 'A', 1), ('B', 'Site Condition B', 'B', 2), ('C', 'Site Condition C', 'C', 3);
CREATE TABLE [SiteDescriptionLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteDescriptionLocation] VALUES ('A', 'Site Description Location A', 'A', 1), ('B', 'Site Description Location B', 'B', 2), ('C', 'Site Description Location C', 'C', 3);
CREATE TABLE [SiteIndexSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteIndexSource] VALUES ('A', 'Site Index Source A', 'A', 1), ('B', 'Site Index Source B', 'B', 2), ('C', 'Site Index Source C', 'C', 3);
CREATE TABLE [SitePositionMeso] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SitePositionMeso] VALUES ('A', 'Site Position Meso A', 'A', 1), ('B', 'Site Position Meso B', 'B', 2), ('C', 'Site Position Meso C', 'C', 3);
CREATE TABLE [SitePurposeType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SitePurposeType] VALUES ('B', 'Sample type B', 'B', 1), ('D', 'Sample type D', 'D', 2), ('F', 'Sample type F', 'F', 3), ('G', 'Sample type G', 'G', 4), ('M', 'Sample type M', 'M', 5), ('PSP', 'Sample type PSP', 'P', 6), ('Q', 'Sample type Q', 'Q', 7), ('T', 'Sample type T', 'T', 8), ('XGO', 'Sample type XGO', 'X', 9), ('XGV', 'Sample type XGV', 'X', 10), ('Y', 'Sample type Y', 'Y', 11);
CREATE TABLE [SiteStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteStatus] VALUES ('A', 'Site Status A', 'A', 1), ('B', 'Site Status B', 'B', 2), ('C', 'Site Status C', 'C', 3);
CREATE TABLE [SiteUniformity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteUniformity] VALUES ('1', 'Site Uniformity 1', '1', 1), ('2', 'Site Uniformity 2', '2', 2), ('3', 'Site Uniformity 3', '3', 3);
CREATE TABLE [SiteVisitPurpose] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitPurpose] VALUES ('EST', 'Establishment visit', 'E', 1), ('REM', 'Remeasurement visit', 'R', 2), ('QA', 'Quality check visit', 'Q', 3);
CREATE TABLE [SiteVisitResponsibility] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitResponsibility] VALUES ('A', 'Site Visit Responsibility A', 'A', 1), ('B', 'Site Visit Responsibility B', 'B', 2), ('C', 'Site Visit Responsibility C', 'C', 3);
CREATE TABLE [SiteVisitStatus] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SiteVisitStatus] VALUES ('DWNLD', 'Downloaded', 'D', 1), ('DRAFT', 'Draft', 'D', 2), ('DONE', 'Complete', 'D', 3);
CREATE TABLE [SmallTreeTallyClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SmallTreeTallyClass] VALUES ('A', 'Small Tree Tally Class A', 'A', 1), ('B', 'Small Tree Tally Class B', 'B', 2), ('C', 'Small Tree Tally Class C', 'C', 3);
CREATE TABLE [SmallWoodyDebrisClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SmallWoodyDebrisClass] VALUES ('1', 'Small Woody Debris Class 1', '1', 1), ('2', 'Small Woody Debris Class 2', '2', 2), ('3', 'Small Woody Debris Class 3', '3', 3);
CREATE TABLE [Snags] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Snags] VALUES ('A', 'Snags A', 'A', 1), ('B', 'Snags B', 'B', 2), ('C', 'Snags C', 'C', 3);
CREATE TABLE [SnagsCwdRating] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SnagsCwdRating] VALUES ('A', 'Snags Cwd Rating A', 'A', 1), ('B', 'Snags Cwd Rating B', 'B', 2), ('C', 'Snags Cwd Rating C', 'C', 3);
CREATE TABLE [SoilColour] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilColour] VALUES ('A', 'Soil Colour A', 'A', 1), ('B', 'Soil Colour B', 'B', 2), ('C', 'Soil Colour C', 'C', 3);
CREATE TABLE [SoilComposition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilComposition] VALUES ('A', 'Soil Composition A', 'A', 1), ('B', 'Soil Composition B', 'B', 2), ('C', 'Soil Composition C', 'C', 3);
CREATE TABLE [SoilDrainage] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilDrainage] VALUES ('A', 'Soil Drainage A', 'A', 1), ('B', 'Soil Drainage B', 'B', 2), ('C', 'Soil Drainage C', 'C', 3);
CREATE TABLE [SoilMoisture] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilMoisture] VALUES ('A', 'Soil Moisture A', 'A', 1), ('B', 'Soil Moisture B', 'B', 2), ('C', 'Soil Moisture C', 'C', 3);
CREATE TABLE [SoilMoistureRegime] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilMoistureRegime] VALUES ('3', 'Soil Moisture Regime 3', '3', 1), ('4', 'Soil Moisture Regime 4', '4', 2), ('5', 'Soil Moisture Regime 5', '5', 3);
CREATE TABLE [SoilNutrientRegime] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilNutrientRegime] VALUES ('A', 'Soil Nutrient Regime A', 'A', 1), ('B', 'Soil Nutrient Regime B', 'B', 2), ('C', 'Soil Nutrient Regime C', 'C', 3);
CREATE TABLE [SoilPitLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilPitLocation] VALUES ('A', 'Soil Pit Location A', 'A', 1), ('B', 'Soil Pit Location B', 'B', 2), ('C', 'Soil Pit Location C', 'C', 3);
CREATE TABLE [SoilSampleMethod] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilSampleMethod] VALUES ('A', 'Soil Sample Method A', 'A', 1), ('B', 'Soil Sample Method B', 'B', 2), ('C', 'Soil Sample Method C', 'C', 3);
CREATE TABLE [SoilSampleType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilSampleType] VALUES ('A', 'Soil Sample Type A', 'A', 1), ('B', 'Soil Sample Type B', 'B', 2), ('C', 'Soil Sample Type C', 'C', 3);
CREATE TABLE [SoilTexture] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SoilTexture] VALUES ('A', 'Soil Texture A', 'A', 1), ('B', 'Soil Texture B', 'B', 2), ('C', 'Soil Texture C', 'C', 3);
CREATE TABLE [Species] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Species] VALUES ('AT', 'Tree species AT', 'A', 1), ('BL', 'Tree species BL', 'B', 2), ('CW', 'Tree species CW', 'C', 3), ('FD', 'Tree species FD', 'F', 4), ('HW', 'Tree species HW', 'H', 5), ('PL', 'Tree species PL', 'P', 6), ('SX', 'Tree species SX', 'S', 7);
CREATE TABLE [StandAge] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandAge] VALUES ('A', 'Stand Age A', 'A', 1), ('B', 'Stand Age B', 'B', 2), ('C', 'Stand Age C', 'C', 3);
CREATE TABLE [StandDisturbance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandDisturbance] VALUES ('A', 'Stand Disturbance A', 'A', 1), ('B', 'Stand Disturbance B', 'B', 2), ('C', 'Stand Disturbance C', 'C', 3);
CREATE TABLE [StandOrigin] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandOrigin] VALUES ('A', 'Stand Origin A', 'A', 1), ('B', 'Stand Origin B', 'B', 2), ('C', 'Stand Origin C', 'C', 3);
CREATE TABLE [StandStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StandStructure] VALUES ('A', 'Stand Structure A', 'A', 1), ('B', 'Stand Structure B', 'B', 2), ('C', 'Stand Structure C', 'C', 3);
CREATE TABLE [StemMapType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemMapType] VALUES ('A', 'Stem Map Type A', 'A', 1), ('B', 'Stem Map Type B', 'B', 2), ('C', 'Stem Map Type C', 'C', 3);
CREATE TABLE [StemScar] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemScar] VALUES ('A', 'Stem Scar A', 'A', 1), ('B', 'Stem Scar B', 'B', 2), ('C', 'Stem Scar C', 'C', 3);
CREATE TABLE [StemScarSeverity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StemScarSeverity] VALUES ('A', 'Stem Scar Severity A', 'A', 1), ('B', 'Stem Scar Severity B', 'B', 2), ('C', 'Stem Scar Severity C', 'C', 3);
CREATE TABLE [StructuralStages] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [StructuralStages] VALUES ('A', 'Structural Stages A', 'A', 1), ('B', 'Structural Stages B', 'B', 2), ('C', 'Structural Stages C', 'C', 3);
CREATE TABLE [SubstrateLimit] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SubstrateLimit] VALUES ('A', 'Substrate Limit A', 'A', 1), ('B', 'Substrate Limit B', 'B', 2), ('C', 'Substrate Limit C', 'C', 3);
CREATE TABLE [SubstrateType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SubstrateType] VALUES ('1', 'Substrate Type 1', '1', 1), ('2', 'Substrate Type 2', '2', 2), ('3', 'Substrate Type 3', '3', 3);
CREATE TABLE [SuccessionStage] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionStage] VALUES ('A', 'Succession Stage A', 'A', 1), ('B', 'Succession Stage B', 'B', 2), ('C', 'Succession Stage C', 'C', 3);
CREATE TABLE [SuccessionStandStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionStandStructure] VALUES ('A', 'Succession Stand Structure A', 'A', 1), ('B', 'Succession Stand Structure B', 'B', 2), ('C', 'Succession Stand Structure C', 'C', 3);
CREATE TABLE [SuccessionWetlandClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionWetlandClass] VALUES ('A', 'Succession Wetland Class A', 'A', 1), ('B', 'Succession Wetland Class B', 'B', 2), ('C', 'Succession Wetland Class C', 'C', 3);
CREATE TABLE [SuccessionalStability] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SuccessionalStability] VALUES ('A', 'Successional Stability A', 'A', 1), ('B', 'Successional Stability B', 'B', 2), ('C', 'Successional Stability C', 'C', 3);
CREATE TABLE [SurfaceExpression] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurfaceExpression] VALUES ('A', 'Surface Expression A', 'A', 1), ('B', 'Surface Expression B', 'B', 2), ('C', 'Surface Expression C', 'C', 3);
CREATE TABLE [SurfaceShape] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurfaceShape] VALUES ('A', 'Surface Shape A', 'A', 1), ('B', 'Surface Shape B', 'B', 2), ('C', 'Surface Shape C', 'C', 3);
CREATE TABLE [SurficialMaterial] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [SurficialMaterial] VALUES ('A', 'Surficial Material A', 'A', 1), ('B', 'Surficial Material B', 'B', 2), ('C', 'Surficial Material C', 'C', 3);
CREATE TABLE [Sweep] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [Sweep] VALUES ('A', 'Sweep A', 'A', 1), ('B', 'Sweep B', 'B', 2), ('C', 'Sweep C', 'C', 3);
CREATE TABLE [TimberSupplyArea] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyArea] VALUES ('A', 'Timber Supply Area A', 'A', 1), ('B', 'Timber Supply Area B', 'B', 2), ('C', 'Timber Supply Area C', 'C', 3);
CREATE TABLE [TimberSupplyAreaSource] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyAreaSource] VALUES ('A', 'Timber Supply Area Source A', 'A', 1), ('B', 'Timber Supply Area Source B', 'B', 2), ('C', 'Timber Supply Area Source C', 'C', 3);
CREATE TABLE [TimberSupplyBlock] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TimberSupplyBlock] VALUES ('A', 'Timber Supply Block A', 'A', 1), ('B', 'Timber Supply Block B', 'B', 2), ('C', 'Timber Supply Block C', 'C', 3);
CREATE TABLE [TopHeightSector] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TopHeightSector] VALUES ('A', 'Top Height Sector A', 'A', 1), ('B', 'Top Height Sector B', 'B', 2), ('C', 'Top Height Sector C', 'C', 3);
CREATE TABLE [TransectType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TransectType] VALUES ('R', 'Transect Type R', 'R', 1), ('S', 'Transect Type S', 'S', 2);
CREATE TABLE [TreeAge] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeAge] VALUES ('A', 'Tree Age A', 'A', 1), ('B', 'Tree Age B', 'B', 2), ('C', 'Tree Age C', 'C', 3);
CREATE TABLE [TreeClass] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeClass] VALUES ('1', 'Tree Class 1', '1', 1), ('2', 'Tree Class 2', '2', 2), ('3', 'Tree Class 3', '3', 3);
CREATE TABLE [TreeExtant] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeExtant] VALUES ('L', 'Tree Extant L', 'L', 1), ('D', 'Tree Extant D', 'D', 2);
CREATE TABLE [TreeExtantStance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeExtantStance] VALUES ('L S', 'Tree Extant Stance L S', 'L', 1), ('L F', 'Tree Extant Stance L F', 'L', 2), ('D S', 'Tree Extant Stance D S', 'D', 3), ('D F', 'Tree Extant Stance D F', 'D', 4);
CREATE TABLE [TreeHarvesting] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeHarvesting] VALUES ('A', 'Tree Harvesting A', 'A', 1), ('B', 'Tree Harvesting B', 'B', 2), ('C', 'Tree Harvesting C', 'C', 3);
CREATE TABLE [TreeLossIndicator] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeLossIndicator] VALUES ('1', 'Tree Loss Indicator 1', '1', 1), ('2', 'Tree Loss Indicator 2', '2', 2), ('3', 'Tree Loss Indicator 3', '3', 3);
CREATE TABLE [TreeLossIndicatorLocation] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeLossIndicatorLocation] VALUES ('A', 'Tree Loss Indicator Location A', 'A', 1), ('B', 'Tree Loss Indicator Location B', 'B', 2), ('C', 'Tree Loss Indicator Location C', 'C', 3);
CREATE TABLE [TreeSize] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSize] VALUES ('A', 'Tree Size A', 'A', 1), ('B', 'Tree Size B', 'B', 2), ('C', 'Tree Size C', 'C', 3);
CREATE TABLE [TreeSpecies] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSpecies] VALUES ('AT', 'Tree species AT', 'A', 1), ('BL', 'Tree species BL', 'B', 2), ('CW', 'Tree species CW', 'C', 3), ('FD', 'Tree species FD', 'F', 4), ('HW', 'Tree species HW', 'H', 5), ('PL', 'Tree species PL', 'P', 6), ('SX', 'Tree species SX', 'S', 7);
CREATE TABLE [TreeSpeciesGrading] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSpeciesGrading] VALUES ('A', 'Tree Species Grading A', 'A', 1), ('B', 'Tree Species Grading B', 'B', 2), ('C', 'Tree Species Grading C', 'C', 3);
CREATE TABLE [TreeStance] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeStance] VALUES ('S', 'Tree Stance S', 'S', 1), ('F', 'Tree Stance F', 'F', 2);
CREATE TABLE [TreeSuppression] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeSuppression] VALUES ('A', 'Tree Suppression A', 'A', 1), ('B', 'Tree Suppression B', 'B', 2), ('C', 'Tree Suppression C', 'C', 3);
CREATE TABLE [TreeTagCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [TreeTagCondition] VALUES ('A', 'Tree Tag Condition A', 'A', 1), ('B', 'Tree Tag Condition B', 'B', 2), ('C', 'Tree Tag Condition C', 'C', 3);
CREATE TABLE [ValidationResultType] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [ValidationResultType] VALUES ('A', 'Validation Result Type A', 'A', 1), ('B', 'Validation Result Type B', 'B', 2), ('C', 'Validation Result Type C', 'C', 3);
CREATE TABLE [VegetativeCoverOrigin] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeCoverOrigin] VALUES ('A', 'Vegetative Cover Origin A', 'A', 1), ('B', 'Vegetative Cover Origin B', 'B', 2), ('C', 'Vegetative Cover Origin C', 'C', 3);
CREATE TABLE [VegetativeLifeforms] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeLifeforms] VALUES ('A', 'Vegetative Lifeforms A', 'A', 1), ('B', 'Vegetative Lifeforms B', 'B', 2), ('C', 'Vegetative Lifeforms C', 'C', 3);
CREATE TABLE [VegetativeRegeneration] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VegetativeRegeneration] VALUES ('A', 'Vegetative Regeneration A', 'A', 1), ('B', 'Vegetative Regeneration B', 'B', 2), ('C', 'Vegetative Regeneration C', 'C', 3);
CREATE TABLE [VerticalComplexity] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VerticalComplexity] VALUES ('A', 'Vertical Complexity A', 'A', 1), ('B', 'Vertical Complexity B', 'B', 2), ('C', 'Vertical Complexity C', 'C', 3);
CREATE TABLE [VerticalStructure] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [VerticalStructure] VALUES ('A', 'Vertical Structure A', 'A', 1), ('B', 'Vertical Structure B', 'B', 2), ('C', 'Vertical Structure C', 'C', 3);
CREATE TABLE [WalkthroughTree] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WalkthroughTree] VALUES ('A', 'Walkthrough Tree A', 'A', 1), ('B', 'Walkthrough Tree B', 'B', 2), ('C', 'Walkthrough Tree C', 'C', 3);
CREATE TABLE [WildlifeSpecies] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WildlifeSpecies] VALUES ('A', 'Wildlife Species A', 'A', 1), ('B', 'Wildlife Species B', 'B', 2), ('C', 'Wildlife Species C', 'C', 3);
CREATE TABLE [WildlifeUse] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WildlifeUse] VALUES ('A', 'Wildlife Use A', 'A', 1), ('B', 'Wildlife Use B', 'B', 2), ('C', 'Wildlife Use C', 'C', 3);
CREATE TABLE [WoodCondition] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [WoodCondition] VALUES ('1', 'Wood Condition 1', '1', 1), ('2', 'Wood Condition 2', '2', 2), ('3', 'Wood Condition 3', '3', 3);
CREATE TABLE [YesBlank] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [YesBlank] VALUES ('Y', 'Yes', 'Y', 1);
CREATE TABLE [YesNo] (Value NVARCHAR(10) NOT NULL PRIMARY KEY, Description NVARCHAR(100), HotKey NVARCHAR(5), Sort INT);
INSERT INTO [YesNo] VALUES ('Y', 'Yes', 'Y', 1), ('N', 'No', 'N', 2);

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
  (1, 'IDF', 'mmp', '1', NULL, 'A', 'Zone IDF', 'Subzone mmp', 'Variant 1', NULL, NULL, 1, NULL),
  (2, 'IDF', 'mmp', NULL, NULL, 'B', 'Zone IDF', 'Subzone mmp', NULL, NULL, NULL, 2, NULL),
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
  ('5d0a0000-0000-4000-8000-000000000004', 'B', '1', 'B', 2, NULL);
CREATE TABLE [DamageAgentSeverityRatingAll] (Id UNIQUEIDENTIFIER PRIMARY KEY, DamageAgent NVARCHAR(10) NOT NULL, TreeLossIndicator NVARCHAR(10), DamageAgentSeverity NVARCHAR(10) NOT NULL, Sort INT, HotKey NVARCHAR(5));
INSERT INTO [DamageAgentSeverityRatingAll] VALUES
  ('5d0a0000-0000-4000-8000-000000000005', 'A', NULL, 'A', 1, NULL),
  ('5d0a0000-0000-4000-8000-000000000006', 'B', '1', 'B', 2, NULL);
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
  ('5d0a0000-0000-4000-8000-000000000007', 'A', 'A', 'A', 'A', 'A', 1, NULL),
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

/*
 * Converts coarse woody debris pieces between the domain CoarseWoodyDebrisPiece and the
 * data-transfer type, with one converter per direction registered in Mappings. The domain side
 * keeps one DiameterOrHorizontalLength value, while the data-transfer side has separate
 * PieceDiameter and HorizontalLength fields, and the shape code decides which one is used.
 * Indicator flags pass through ToYorN inbound and IsYes outbound, and decimal measurements go
 * through DoubleDecimal both ways.
 */
using DT = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class CoarseWoodyDebrisPieceMapping : ObjectMapping
    {
        public override System.Collections.Generic.IDictionary<MapKey, Converter> Mappings =>
            new System.Collections.Generic.Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {
                    new MapKey(typeof(CoarseWoodyDebrisPiece),
                        typeof(DT.CoarseWoodyDebrisPiece)),
                    DomainToDataTransfer
                },
                {
                    new MapKey(typeof(DT.CoarseWoodyDebrisPiece),
                        typeof(CoarseWoodyDebrisPiece)),
                    DataTransferToDomain
                }
            };

        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataIn = (DT.CoarseWoodyDebrisPiece) dataTransfer;
            var dataOut = (CoarseWoodyDebrisPiece) domain;

            dataOut.AtTransectDecayClass = dataIn.AtTransectDecayClassCode;
            dataOut.Id = dataIn.CoarseWoodyDebrisPieceGuid;
            dataOut.Comments = dataIn.CommentText;
            dataOut.EntirePieceDecayClass = dataIn.EntirePieceDecayClassCode;
            // Shape code "R" selects PieceDiameter, and any other code selects HorizontalLength.
            // The comparison is ordinal and case-sensitive, so "r" or a null code falls to
            // HorizontalLength. For example, shape "R" with PieceDiameter 12.5 and
            // HorizontalLength 40 yields DoubleDecimal of 12.5 and ignores the 40.
            dataOut.DiameterOrHorizontalLength = dataIn.PieceShapeCode == "R"
                ? dataIn.PieceDiameter.DoubleDecimal()
                : dataIn.HorizontalLength.DoubleDecimal();
            dataOut.WasLikelyRemoved = dataIn.LikelyRemovedInd.ToYorN();
            dataOut.IsMerchantable = dataIn.MerchantableInd.ToYorN();
            dataOut.Length = dataIn.PieceLength.DoubleDecimal();
            dataOut.SequenceNumber = dataIn.SequenceNumber;
            dataOut.SoundWoodPercent = dataIn.SoundWoodPercent;
            dataOut.TiltAngle = dataIn.TiltAngle;
            dataOut.Shape = dataIn.PieceShapeCode;
            dataOut.Species = dataIn.TreeSpeciesCode;
            dataOut.Depth = dataIn.VerticalDepth.DoubleDecimal();
            dataOut.TransectId = dataIn.VriTransectGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var dataIn = (CoarseWoodyDebrisPiece) domain;
            var dataOut = (DT.CoarseWoodyDebrisPiece) dataTransfer;


            // Decay class codes pass through EmptyAsNull on the way out but are copied unchanged
            // on the way in.
            dataOut.AtTransectDecayClassCode = dataIn.AtTransectDecayClass.EmptyAsNull();
            dataOut.CoarseWoodyDebrisPieceGuid = dataIn.Id;
            dataOut.CommentText = dataIn.Comments;
            dataOut.EntirePieceDecayClassCode = dataIn.EntirePieceDecayClass.EmptyAsNull();
            // This mirrors the shape test in DataTransferToDomain. Only one of the two target
            // fields is written, so the other keeps whatever the target already held; shape "R"
            // sends, say, 12.5 to PieceDiameter and leaves HorizontalLength untouched.
            if (dataIn.Shape != "R")
            {
                dataOut.HorizontalLength = dataIn.DiameterOrHorizontalLength.DoubleDecimal();
            }
            else
            {
                dataOut.PieceDiameter = dataIn.DiameterOrHorizontalLength.DoubleDecimal();
            }

            dataOut.LikelyRemovedInd = dataIn.WasLikelyRemoved.IsYes();
            dataOut.MerchantableInd = dataIn.IsMerchantable.IsYes();
            dataOut.PieceLength = dataIn.Length.DoubleDecimal();
            // The branch above tests the raw Shape, while the stored code goes through
            // EmptyAsNull, so an empty shape selects HorizontalLength.
            dataOut.PieceShapeCode = dataIn.Shape.EmptyAsNull();
            dataOut.SequenceNumber = dataIn.SequenceNumber;
            dataOut.SoundWoodPercent = dataIn.SoundWoodPercent;
            dataOut.TiltAngle = dataIn.TiltAngle;
            dataOut.TreeSpeciesCode = dataIn.Species;
            dataOut.VerticalDepth = dataIn.Depth.DoubleDecimal();
            dataOut.VriTransectGuid = dataIn.TransectId;
        }
    }
}

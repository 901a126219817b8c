using System;
using System.Collections.Generic;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// A weld between two parts: its weld lines above and below the arrow and its specification.
	/// </summary>
	[Serializable]
	public partial class Weld : Entity
	{
		public enum WeldLinePositionEnum
		{
			WeldLineAbove,
			WeldLineBelow,
			WeldLineBoth
		}

		public enum WeldStatusEnum
		{
			None,
			OK,
			Ok = OK,
			NotOK
		}

		public enum WeldStandard
		{
			AISC,
			DSTV,
			ISO,
			Message,
			/// <summary>Changing to AISC turns fillet sizes from throat (ISO) to leg.</summary>
			ThroatDefinition = AISC,
			/// <summary>Changing to ISO turns fillet sizes from leg (AISC) to throat.</summary>
			LegDefinition = ISO
		}

		public enum WeldTypeEnum
		{
			ContinuousFillet,
			IntermittentFillet,
			SquareButt,
			VButt,
			BevelButt,
			UButt,
			JButt,
			Plug
		}

		public enum WeldContourEnum
		{
			None,
			Flush,
			Convex,
			Concave
		}

		public enum WeldFinishEnum
		{
			None,
			Chip,
			Grind,
			Hammer,
			Machine,
			Roll
		}

		public enum WeldElectrodeClassificationEnum
		{
			None,
			E60,
			E70,
			E80,
			E90,
			E100,
			E110
		}

		public enum WeldNDTInspectionEnum
		{
			None,
			Visual,
			MagneticParticle,
			DyePenetrant,
			Ultrasonic,
			Radiographic
		}

		public enum WeldProcessEnum
		{
			None,
			SMAW,
			GMAW,
			FCAW,
			SAW,
			GTAW
		}

		/// <summary>Whether a weld came with the model or was added or changed since.</summary>
		public enum WeldHistoryEnum
		{
			Imported,
			Added,
			Modified
		}

		/// <summary>Whether a weld size gives the leg length or the throat.</summary>
		public enum WeldSizeDefinitionEnum
		{
			Leg,
			Throat
		}

		public Weld()
		{
			Type = ElementType.WELD;
			ReferenceText = string.Empty;
		}

		public Entity MainPart { get; set; }
		public Entity SecondaryPart { get; set; }
		/// <summary>The weld line on the arrow side; null when there is none.</summary>
		public WeldPath AbovePath { get; set; }
		/// <summary>The weld line on the other side; null when there is none.</summary>
		public WeldPath BelowPath { get; set; }
		public WeldStandard Standard { get; set; }
		public WeldStatusEnum Status { get; set; }
		public int ErrorCount { get; set; }
		public WeldFinishEnum Finish { get; set; }
		public WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }
		public WeldNDTInspectionEnum NDTInspection { get; set; }
		public string ReferenceText { get; set; }
		public Length RootFace { get; set; }
		public Length RootOpening { get; set; }
		public bool ShopWeld { get; set; }
	}

	/// <summary>
	/// One weld line: the points it runs through (in model space) and its size and shape.
	/// </summary>
	[Serializable]
	public class WeldPath
	{
		private readonly List<Vector3> mPoints = new List<Vector3>();

		public List<Vector3> Points
		{
			get { return mPoints; }
		}

		public Length Size { get; set; }
		public Length EffectiveThroat { get; set; }
		/// <summary>Both are zero for a continuous weld.</summary>
		public Length StitchLength { get; set; }
		public Length StitchPitch { get; set; }
		/// <summary>In degrees.</summary>
		public double GrooveAngle { get; set; }
		public Weld.WeldContourEnum Contour { get; set; }
		public Weld.WeldTypeEnum WeldType { get; set; }

		/// <summary>
		/// The length of the line where the model places it (its transform may scale it).
		/// </summary>
		public Length CalculateLength(StruWalkerModel model)
		{
			double length = 0;
			for (int i = 1; i < mPoints.Count; i++)
				length += (model.ModelTransform * mPoints[i]).DistanceToPoint(model.ModelTransform * mPoints[i - 1]);
			return length;
		}
	}
}

using System;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The geometry of an entity, a box in entity space, with the attributes of the body.
	/// </summary>
	[Serializable]
	public partial class Body : AttributeOwner
	{
		public enum BodyType
		{
			None,
			Unknown,
			Member,
			Plate,
			Bolt,
			Cleat,
			Weld,
			/// <summary>The same kind as Weld, by the name the clash filters read.</summary>
			WeldDetail = Weld
		}

		[NonSerialized]
		private RenderableSolid mSolid;

		public Body()
		{
			MinPoint = Vector3.Zero;
			MaxPoint = Vector3.Zero;
		}

		public Entity ParentEntity { get; internal set; }
		private Vector3 mMinPoint, mMaxPoint;

		/// <summary>The corners of the body's box in entity space.</summary>
		public Vector3 MinPoint
		{
			get { return mMinPoint; }
			set { mMinPoint = value; mSolid = null; }
		}

		public Vector3 MaxPoint
		{
			get { return mMaxPoint; }
			set { mMaxPoint = value; mSolid = null; }
		}

		protected override StruWalkerModel OwnerModel
		{
			get { return ParentEntity == null ? null : ParentEntity.ParentModel; }
		}

		public Box GetBoundingBox()
		{
			return new Box(MaxPoint, MinPoint);
		}

		/// <summary>The body's box moved by <paramref name="transform"/>.</summary>
		public Box GetBoundingBox(Matrix4 transform)
		{
			return GetBoundingBox().GetTransformedBox(transform);
		}

		public BrepSolid ExtractBrepSolid()
		{
			return BrepSolid.FromBox(GetBoundingBox());
		}

		/// <summary>
		/// The mesh of the body's box, made once and kept.
		/// </summary>
		public RenderableSolid GetHighDetailSolid()
		{
			if (mSolid == null)
				mSolid = RenderableSolid.FromBox(GetBoundingBox());
			return mSolid;
		}
	}
}

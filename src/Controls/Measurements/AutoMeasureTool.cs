using System;
using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls.Measurements
{
	/// <summary>
	/// Measures picked objects and faces without picking points: each object gets its length,
	/// width and height along its own axes (and the distance between the centres of consecutive
	/// objects); each face its edges, and each pair of consecutive faces the gap between them when
	/// they are parallel or the angle between them when not.
	/// </summary>
	public class AutoMeasureTool
	{
		private const double ParallelTolerance = 1.0E-6;

		private readonly List<Entity> mEntities = new List<Entity>();
		private readonly List<Tuple<Face, Entity>> mFaces = new List<Tuple<Face, Entity>>();

		public AutoMeasureTool()
		{
			Measurements = new Measurement_Group(new List<Measurement_Base>());
		}

		/// <summary>The view the measurements are taken in.</summary>
		public CameraSetup Camera { get; set; }
		/// <summary>The measurements of what is picked now, rebuilt by PerformMeasurements.</summary>
		public Measurement_Group Measurements { get; private set; }

		public void AddEntity(Entity entity)
		{
			if (!mEntities.Contains(entity))
				mEntities.Add(entity);
		}

		public void RemoveEntity(Entity entity)
		{
			mEntities.Remove(entity);
		}

		/// <summary>Adds the face, or removes it when the same face of the entity is already picked.</summary>
		public void ToggleFace(Face face, Entity entity)
		{
			Vector3 centre = Centre(face);
			int index = mFaces.FindIndex(picked => picked.Item2 == entity && Centre(picked.Item1).DistanceToPoint(centre) < 1 && Math.Abs(picked.Item1.Plane.Normal % face.Plane.Normal) > 1 - ParallelTolerance);
			if (index >= 0)
				mFaces.RemoveAt(index);
			else
				mFaces.Add(Tuple.Create(face, entity));
		}

		public void PerformMeasurements()
		{
			List<Measurement_Base> measurements = new List<Measurement_Base>();
			foreach (Entity entity in mEntities)
			{
				Box box = entity.BoundingBox;
				Matrix4 transform = entity.WorldTransform;
				Vector3 origin = transform * box.MinPoint;
				for (int axis = 0; axis < 3; axis++)
				{
					Vector3 corner = box.MinPoint;
					corner[axis] = box.MaxPoint[axis];
					measurements.Add(Line(origin, transform * corner));
				}
			}
			for (int i = 0; i + 1 < mEntities.Count; i++)
				measurements.Add(Line(mEntities[i].WorldCentre, mEntities[i + 1].WorldCentre));
			foreach (Face face in mFaces.Select(picked => picked.Item1))
				for (int i = 0; i < face.OuterLoop.Count; i++)
					measurements.Add(Line(face.OuterLoop[i], face.OuterLoop[(i + 1) % face.OuterLoop.Count]));
			for (int i = 0; i + 1 < mFaces.Count; i++)
				measurements.Add(Between(mFaces[i].Item1, mFaces[i + 1].Item1));
			Measurements = new Measurement_Group(measurements);
		}

		/// <summary>The gap square between parallel faces, or the angle between their normals at the first face's centre.</summary>
		private Measurement_Base Between(Face first, Face second)
		{
			Vector3 centre = Centre(first);
			Vector3 n1 = first.Plane.Normal, n2 = second.Plane.Normal;
			if ((n1 * n2).Length() < ParallelTolerance)
				return Line(centre, second.Plane.ProjectPoint(centre));
			double size = Math.Max(first.OuterLoop.Max(p => p.DistanceToPoint(centre)), 1);
			Measurement_Base angle = new Measurement_Base(Measurement_Base.MeasurementType.Angle, Camera);
			angle.AddPoint(centre + n1 * size);
			angle.AddPoint(centre);
			angle.AddPoint(centre + n2 * size);
			return angle;
		}

		private Measurement_Base Line(Vector3 start, Vector3 end)
		{
			Measurement_Base line = new Measurement_Base(Measurement_Base.MeasurementType.LineLength, Camera);
			line.AddPoint(start);
			line.AddPoint(end);
			return line;
		}

		private static Vector3 Centre(Face face)
		{
			Vector3 sum = Vector3.Zero;
			foreach (Vector3 point in face.OuterLoop)
				sum += point;
			return face.OuterLoop.Count == 0 ? sum : sum / face.OuterLoop.Count;
		}
	}
}

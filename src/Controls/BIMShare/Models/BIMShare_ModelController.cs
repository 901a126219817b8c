namespace TALLENEX.Applications.StruWalker.Controls.BIMShare.Models
{
	/// <summary>
	/// What the shared folder holds for one model against the local model: whether the model
	/// itself differs, and the differences in its annotations and measurements.
	/// </summary>
	public class BIMShare_ModelController
	{
		public BIMShare_ModelController(string id)
		{
			ID = id;
			Model = new BIMShareModelState();
			Annotations = new BIMShareItems(null);
			Measurements = new BIMShareItems(null);
		}

		/// <summary>The model's identifier.</summary>
		public string ID { get; private set; }
		public BIMShareModelState Model { get; private set; }
		public BIMShareItems Annotations { get; private set; }
		/// <summary>Measurements are not carried by the shared file, so they show no differences.</summary>
		public BIMShareItems Measurements { get; private set; }
	}

	public class BIMShareModelState
	{
		/// <summary>The shared model differs from the local one, or is not shared.</summary>
		public bool Changed { get; internal set; }
		public bool UpdateFailed { get; internal set; }
	}
}

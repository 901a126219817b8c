namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>A weld that depends on a further part (that part must be in place before the weld is made).</summary>
	public class Dependency
	{
		public Dependency(Weld weld, Entity part)
		{
			Weld = weld;
			Part = part;
		}

		public Weld Weld { get; private set; }
		public Entity Part { get; private set; }
	}
}

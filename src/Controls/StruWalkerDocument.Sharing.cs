using System;
using System.Collections.Generic;

using TALLENEX.Applications.StruWalker.Controls.BIMShare;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class StruWalkerDocument
	{
		/// <summary>The folder the document is shared through, or null.</summary>
		[field: NonSerialized] public BIMShareProject BIMShareProject { get; set; }

		/// <summary>The select-similar configurations chosen for the document.</summary>
		[field: NonSerialized] public List<SimilarEntityConfiguration> SavedSimilarEntityConfigurations { get; set; }
	}
}

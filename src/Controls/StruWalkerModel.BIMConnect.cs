using System;
using System.Collections.Generic;

using BIMConnect;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class StruWalkerModel
	{
		[NonSerialized]
		private List<BIMConnection> mBIMConnections = new List<BIMConnection>();

		/// <summary>The connections defined on the model for the BIMConnect application.</summary>
		public List<BIMConnection> BIMConnections
		{
			get { return mBIMConnections ?? (mBIMConnections = new List<BIMConnection>()); }
		}
	}
}

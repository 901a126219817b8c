namespace TALLENEX.Applications.StruWalker.Core.StruWalkerWeb
{
	public enum StruWalkerWebServiceResult
	{
		Success,
		UnknownError,
		ServiceUnavailable
	}

	/// <summary>
	/// The client of the product's registration web service. No web service can be reached from
	/// this build, so every call reports the service unavailable and registers nothing.
	/// </summary>
	public class StruWalkerWebService
	{
		/// <summary>Registers a trial user from the user details XML.</summary>
		public bool RegisterTrialUser(string userDetailsXml, out StruWalkerWebServiceResult result)
		{
			result = StruWalkerWebServiceResult.ServiceUnavailable;
			return false;
		}
	}
}

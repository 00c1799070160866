namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Represents the activation state.
	/// </summary>
	public enum ActivationState
	{
		/// <summary>
		/// The activation is valid.
		/// </summary>
		Valid,
		/// <summary>
		/// The activation is missing its key.
		/// </summary>
		MissingKey,
		/// <summary>
		/// The activation is invalid.
		/// </summary>
		InvalidKey,
		/// <summary>
		/// The activation is a trial and has expired.
		/// </summary>
		TrialExpired
	}
}

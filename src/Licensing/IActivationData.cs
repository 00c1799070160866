namespace Renrivan.Licensing
{
	/// <summary>
	/// Supplies the text that an activation is built from or checked against.
	/// </summary>
	public interface IActivationData
	{
		/// <summary>
		/// Loads the activation text.
		/// </summary>
		/// <returns>Returns the activation text.</returns>
		string LoadActivationText();
	}
}

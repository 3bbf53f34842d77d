namespace TorteNor.Spooler
{
	/// <summary>
	/// Busy holds from dequeuing the first item until the queue is found empty.
	/// </summary>
	public enum State
	{
		/// <summary>
		/// There is no more items to process
		/// </summary>
		Idle,
			/// <summary>
			/// Processing is occuring
			/// </summary>
		Busy,
	}
}

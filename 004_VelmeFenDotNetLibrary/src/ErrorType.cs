namespace VelmeFen.DotNetLibrary {
	/// <summary>
	/// Error Types.
	/// </summary>
	public enum ErrorType {
		/// <summary>
		/// OK
		/// </summary>
		Ok = 0,
		/// <summary>
		/// Information
		/// </summary>
		Information,
		/// <summary>
		/// Warning
		/// </summary>
		Warning,
		/// <summary>
		/// Non fatal error
		/// </summary>
		NonFatalError,
		/// <summary>
		/// Fatal error
		/// </summary>
		FatalError,
	}
}

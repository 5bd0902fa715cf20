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
		/// <summary>
		/// Error
		/// </summary>
		Error,
		/// <summary>
		/// File input/output error
		/// </summary>
		FileIO,
		/// <summary>
		/// Failure
		/// </summary>
		Failure,
		/// <summary>
		/// Critical error
		/// </summary>
		Critical,
		/// <summary>
		/// Fatal error, shown to the user
		/// </summary>
		Fatal,
	}
}

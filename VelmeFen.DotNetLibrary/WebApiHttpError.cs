namespace VelmeFen.DotNetLibrary {
	/// <summary>
	/// WebApi errors returned from a Get or a Post operation.
	/// 
	/// If a call to controller API:
	/// 
	///     errResponse = await client.PostAsJsonAsync(webApiUri(), me);
	///     if (errResponse.IsSuccessStatusCode) {
	///
	///  returns NotFound:
	///
	///     request = new { Message = "NotFound" }
	///
	/// and:
	///
	///     WebApiHttpError error = await errResponse.Content.ReadAsAsync<WebApiHttpError>();
	///     error.Message       = "NotFound"
	///     error:ExceptionMessage = <assembly name>
	///
	/// </summary>
	public class WebApiHttpError {
		/// <summary>
		/// WebApi error message.  Typically returned as HttpResponseMessage
		/// </summary>
		public string Message { get; set; }
		/// <summary>
		/// Exception Message.  Refers to the actual cause of the exception.
		/// </summary>
		public string ExceptionMessage { get; set; }
	}
}

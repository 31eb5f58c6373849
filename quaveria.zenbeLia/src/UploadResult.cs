using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Results of recording of upload-related information
	/// </summary>
	internal class UploadResult
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="resultCode">Result</param>
		internal UploadResult(UploadResultCode resultCode)
		{
			// No exception is kept for success or cancellation results.
			this._ResultCode = resultCode;
			this._UploadException = null;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="resultCode">Result</param>
		/// <param name="uploadException">upload exception</param>
		internal UploadResult(UploadResultCode resultCode, Exception uploadException)
		{
			// The exception may be null; it is only set when the code is Exception.
			this._ResultCode = resultCode;
			this._UploadException = uploadException;
		}

		#region Property
		/// <summary>
		/// The result of the uploaded
		/// </summary>
		internal UploadResultCode ResultCode
		{
			get
			{
				return this._ResultCode;
			}
			set
			{
				this._ResultCode = value;
			}
		}

		/// <summary>
		/// upload exception
		/// </summary>
		internal Exception UploadException
		{
			get
			{
				return this._UploadException;
			}
			set
			{
				this._UploadException = value;
			}
		}
		#endregion

		#region Filed
		/// <summary>
		/// The result of the uploaded
		/// </summary>
		protected UploadResultCode _ResultCode;

		/// <summary>
		/// upload exception
		/// </summary>
		protected Exception _UploadException;
		#endregion
	}// class UploadResult

	internal enum UploadResultCode {Success,Cancel,Exception}
}// namespace quaveria.zenbeLia

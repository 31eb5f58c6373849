/*
 * Carries the outcome of an HTML generation run to RenderComplete listeners: a result code and,
 * for a failure, the exception that ended the run. The one-argument constructor leaves the
 * exception null.
 */
using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Result of an HTML generation run.
	/// </summary>
	internal class HtmlResult
	{
		protected HtmlResultCode _ResultCode;
		protected Exception _RendererException;

		internal HtmlResult(HtmlResultCode resultCode)
		{
			this._ResultCode = resultCode;
			this._RendererException  = null;
		}

		internal HtmlResult(HtmlResultCode resultCode, Exception rendererException)
		{
			this._ResultCode = resultCode;
			this._RendererException = rendererException;
		}

		#region Properties
		internal HtmlResultCode ResultCode
		{
			get {return this._ResultCode;}
			set {this._ResultCode = value;}
		}
		internal Exception RendererException
		{
			get {return this._RendererException;}
			set {this._RendererException = value;}
		}
		#endregion

	} //Class

	internal enum HtmlResultCode {Success,Exception}
}

/*
 * Carries the outcome that Renderer.Render passes to RenderComplete: a result code and, for the
 * Exception code, the exception that ended the run. Success, Cancel and Unregistered are built
 * without an exception, which leaves it null.
 */
using System;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Result of a render operation.
	/// </summary>
	internal class RendererResult
	{
		protected RendererResultCode _ResultCode;
		protected Exception _RendererException;
		
		internal RendererResult(RendererResultCode resultCode)
		{
			this._ResultCode=resultCode;
			
			// assume no error
			this._RendererException=null;
		}
		
		
		internal RendererResult(RendererResultCode resultCode, Exception rendererException)
		{
			this._ResultCode=resultCode;
			this._RendererException=rendererException;

		}

		internal RendererResultCode ResultCode
		{
			get
			{
				return this._ResultCode;
			}
			set
			{
				this._ResultCode=value;
			}

		}

		internal Exception RendererException
		{
			get
			{
				return this._RendererException;
			}
			set
			{
				this._RendererException=value;
			}

		}
	}

	/// <summary>
	/// Unregistered ends an unlicensed run once 50 images have been rendered.
	/// </summary>
	internal enum RendererResultCode {Success,Cancel,Exception,Unregistered}
}

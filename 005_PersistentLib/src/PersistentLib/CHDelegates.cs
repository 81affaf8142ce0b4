using System;
using System.Collections.Specialized;
using System.CodeDom.Compiler;

namespace PersistentLib {
	/// <summary>
	/// Delegate for execution using Generic Local Client
	/// </summary>
	/// <param name="sender">Sender</param>
	/// <param name="e">Event Arguments</param>
	[GeneratedCode("wsdl", "2.0.50727.3038")]
	public delegate void ExecuteGenericLocalCompletedEventHandler(object sender, ExecuteGenericLocalCompletedEventArgs e);
	/// <summary>
	/// Delegate for execution using Local Client
	/// </summary>
	/// <param name="sender">Sender</param>
	/// <param name="e">Event Arguments</param>
	[GeneratedCode("wsdl", "2.0.50727.3038")]
	public delegate void ExecuteLocalCompletedEventHandler(object sender, ExecuteLocalCompletedEventArgs e);
	/// <summary>
	/// Delegate Exception Handler
	/// </summary>
	/// <param name="Sender">Sender</param>
	/// <param name="ex">Exception</param>
	public delegate void ExceptionHandler(object Sender, Exception ex);
	/// <summary>
	/// Delegate Extended Exception Handler
	/// </summary>
	/// <param name="ex">Exception</param>
	/// <param name="addinfo">Additional Info</param>
	public delegate void ExceptionHandlerExt(Exception ex, NameValueCollection addinfo);
}

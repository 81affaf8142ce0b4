using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace PersistentLib
{
    /// <summary>
    /// Result of an asynchronous ExecuteLocal call on the SqlServerFactory web service.
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public partial class ExecuteLocalCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ExecuteLocalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public object Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((object)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Result of an asynchronous ExecuteGenericLocal call on the SqlServerFactory web service.
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public partial class ExecuteGenericLocalCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ExecuteGenericLocalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public object Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((object)(this.results[0]));
            }
        }
    }
}

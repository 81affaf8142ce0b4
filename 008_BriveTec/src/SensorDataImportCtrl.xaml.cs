using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using BririLor.MyServices;
using BririLor;
using BriveTec.Helpers;


namespace BriveTec
{
	public partial class SensorDataImportCtrl : UserControl
	{
		/// <summary>
		/// The view has no handlers of its own: it binds the commands and values of its SensorDataImportCtrlVM.
		/// </summary>
		public SensorDataImportCtrl()
		{
			this.InitializeComponent();
		}
	}
}

/*
 * Declares value types that carry integer series keyed by DateTime for comparison and export, plus
 * export flags and two enums for a selection action and a check outcome. CuCExportDataComp holds a
 * list of CuCExportData entries under one description and date range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Office.Interop.Excel;
using BriveTec.Helpers;
using BriveTec.Properties;
using BriveTec.ViewModels;
namespace BriveTec.Helpers
{
	internal struct CuCMainCompData
	{
		public string TimeSpanDesc;
		public CustCountRepType TimeSpanType;
		public DateTime FromDate;
		public DateTime ToDate;
		public string SelectionDescr;
		public int Direction;
		/// <summary>
		/// Because this is a struct, copying the value copies only the reference to data, so both
		/// copies read and change the same dictionary.
		/// </summary>
		public Dictionary<DateTime, int> data;
	}
	internal struct CuCExportDataComp
	{
		public string Description;
		public DateTime FromDate;
		public DateTime ToDate;
		public List<CuCExportData> Data;
	}
	internal struct CuCExportData
	{
		public string selection;
		public int direction;
		public Dictionary<DateTime, int> counts;
	}
	internal struct CuCExportParams
	{
		public bool Pivot;
		public int FilterDirection;
		public bool GroupByMonth;
		public bool OpenInExcel;
	}
}
namespace BriveTec
{
	public enum WhereAction
	{
		SelectStore,
		UnselectStore
	}
	public enum CheckWhereResult
	{
		TaskRunning,
		DifferentTimestamp,
		Ok,
		Error
	}
}

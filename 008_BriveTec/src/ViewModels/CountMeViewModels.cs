/*
 * Declares two small interfaces, a date-range struct and enums for report, chart and grouping
 * kinds. ICustCountDashboard takes a SensorSelection in two directions, and IGTSManager adds or
 * removes a GraphTimeSpan and exposes an IsCompare flag.
 */
using System;
using NodaTime;
namespace BriveTec.ViewModels
{
	internal interface ICustCountDashboard
	{
		void MoveToSelections(SensorSelection sel);
		void MoveToAvailables(SensorSelection sel);
	}
	/// <summary>
	/// Pairs a sort key with a start and end DateTime, and nothing here checks that DtStart comes
	/// before DtEnd.
	/// </summary>
	internal struct TenSet
	{
		public int Sort;
		public DateTime DtStart;
		public DateTime DtEnd;
	}
	/// <summary>
	/// Members take implicit values from 0 in declaration order, so inserting or reordering one
	/// changes the integer behind each later name.
	/// </summary>
	internal enum CustCountRepType
	{
		Day,
		Week,
		Month,
		Quarter,
		Year,
		Custom
	}
	internal interface IGTSManager
	{
		bool IsCompare
		{
			get;
		}
		void RemoveATimeSpan(GraphTimeSpan gts);
		void AddATimeSpan(GraphTimeSpan gts);
	}
	internal enum ESmileyCompType
	{
		ByStore,
		ByWeekDay,
		ByDay,
		ByHour,
		Last10
	}
	internal enum ESmileyCompPeriod
	{
		Month,
		Week,
		Day
	}
	public enum CountMeChartType
	{
		Today,
		Week,
		Month,
		Quarter,
		Year,
		Custom
	}
	internal enum SensorStatusT
	{
		Normal,
		Warning,
		Error
	}
	public enum QResultGrouping
	{
		/// <summary>
		/// Each member's DisplayString ResourceKey names the resource entry used for its label.
		/// </summary>
		[DisplayString(ResourceKey = "QResultGrouping_ByHour")]
		ByHour,
		[DisplayString(ResourceKey = "QResultGrouping_ByWeekDay")]
		ByWeekDay,
		[DisplayString(ResourceKey = "QResultGrouping_ByMonth")]
		ByMonth,
		[DisplayString(ResourceKey = "QResultGrouping_ByQtr")]
		ByQuarter,
		[DisplayString(ResourceKey = "QResultGrouping_ByBranch")]
		ByBranch,
		[DisplayString(ResourceKey = "QResultGrouping_ByDevice")]
		ByDevice
	}
	internal enum CCountChVMType
	{
		Today,
		ThisWeek,
		ThisMonth,
		ThisQuarter,
		ThisYear,
		Custom,
		Compare
	}
}

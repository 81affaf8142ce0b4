/*
 * Five subclasses of QuestionnaireChartViewModel each pass their own Tp value to the base
 * constructor and preset FromDate and ToDate to a calendar range around the local current date,
 * with the time of day cut to midnight. Both ends are whole days and both are included: a single
 * day, Monday through Sunday, the first through the last day of the month, or January 1 through
 * December 31. The custom variant starts as the single current day.
 */
using System;

namespace BriveTec.ViewModels
{
    public class QuestionnaireChartViewModelDay : QuestionnaireChartViewModel
    {
        public QuestionnaireChartViewModelDay()
            : base(Tp.Day)
        {
            DateTime today = DateTime.Now;
            DateTime sdt = new DateTime(today.Year, today.Month, today.Day);
            FromDate = sdt;
            ToDate = sdt;
        }
    }

    public class QuestionnaireChartViewModelWeek : QuestionnaireChartViewModel
    {
        public QuestionnaireChartViewModelWeek()
            : base(Tp.Week)
        {
            DateTime today = DateTime.Now;
            int dw = ((int)today.DayOfWeek) - 1;   // -1=sunday, 0=monday, 1=tuesday, 2=wednesday, 3=thursday, 4=friday, 5=saturday
            if (dw < 0) dw = dw + 7;                // 0=monday, 1=tuesday, 2=wednesday, 3=thursday, 4=friday, 5=saturday, 6=sunday
            // Worked trace: on a Sunday DayOfWeek is 0, so dw goes from -1 to 6 and the start
            // steps back six days to Monday; on a Wednesday dw is 2.
            DateTime first = today.AddDays(-1 * dw).Date;   // Monday this week

            DateTime sdt = new DateTime(first.Year, first.Month, first.Day);
            // Monday plus six days gives the Sunday that closes the same week.
            DateTime edt = sdt.AddDays(6);

            FromDate = sdt;
            ToDate = edt;

            // Only the week range sets GroupUnit here; the other variants keep what the base
            // constructor leaves.
            GroupUnit = QResultGrouping.ByWeekDay;
        }
    }

    public class QuestionnaireChartViewModelMonth : QuestionnaireChartViewModel
    {
        public QuestionnaireChartViewModelMonth()
            : base(Tp.Month)
        {
            DateTime today = DateTime.Now;
            DateTime sdt = new DateTime(today.Year, today.Month, 1);
            // Adding one month to the first of the month and stepping back one day gives the last
            // day whatever the month's length, for example day 30 in a 30-day month.
            DateTime edt = sdt.AddMonths(1).AddDays(-1);

            FromDate = sdt;
            ToDate = edt;
        }
    }

    public class QuestionnaireChartViewModelYear : QuestionnaireChartViewModel
    {
        public QuestionnaireChartViewModelYear()
            : base(Tp.Year)
        {
            DateTime today = DateTime.Now;
            DateTime sdt = new DateTime(today.Year, 1, 1);
            // One year after January 1, less one day, is December 31 of the current year.
            DateTime edt = sdt.AddYears(1).AddDays(-1);

            FromDate = sdt;
            ToDate = edt;
        }
    }

    public class QuestionnaireChartViewModelCustom : QuestionnaireChartViewModel
    {
        public QuestionnaireChartViewModelCustom()
            : base(Tp.Custom)
        {
            DateTime today = DateTime.Now;
            DateTime sdt = new DateTime(today.Year, today.Month, today.Day);

            FromDate = sdt;
            ToDate = sdt;
        }
    }
}

using System;

namespace BririLor.Reporting
{
  /// <summary>
  /// One smiley rating count of a device at a time, as the questionnaire dashboards pass it to SmileyReport.
  /// </summary>
  public class SmileyRepRaw
  {
    public Guid BranchID;
    public string Device;
    public string Language;
    public int Rating;
    public int Count;
    public DateTime Timestamp;
  }
}

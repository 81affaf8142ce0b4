/*
 * Holds counts of the five smiley ratings for one label and derives a 0-100 satisfaction index
 * from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririLor.Reporting
{
  /// <summary>
  /// Nimmt die Ergebnisse eines sinlgen Kiosk-Smileydays auf
  /// </summary>
  public class SmileyRepResult
  {
    public object Label;
    public Dictionary<int, int> Results;
    public SmileyRepResult()
    {
    }
    public SmileyRepResult(object lbl, int s1, int s2, int s3, int s4, int s5)
    {
      Label = lbl;
      Results = new Dictionary<int, int>(5);
      Results.Add(1, s1);
      Results.Add(2, s2);
      Results.Add(3, s3);
      Results.Add(4, s4);
      Results.Add(5, s5);
    }
    private double? _index;
    /// <summary>
    /// Computed on first read and cached, so later changes to Results do not alter it.
    /// </summary>
    public double Index
    {
      get
      {
        if (!_index.HasValue)
          _index = CalcIndex();
        return _index.Value;
      }
    }
    /// <summary>
    /// Ratings 1 to 5 weigh 0, 0.25, 0.5, 0.75 and 1; counts 2,0,0,0,2 give 2/4, so 50. Empty or
    /// all-zero counts give 0.
    /// </summary>
    private double CalcIndex()
    {
      if (Results == null || Results.Count == 0)
        return 0;
      double sum = 0;
      int cnt = 0;
      cnt = Results.Sum(x => x.Value);
      //1 hardcoded
      sum += (Results[2] * 0.25);
      sum += (Results[3] * 0.50);
      sum += (Results[4] * 0.75);
      sum += (Results[5] * 1);
      double res = cnt != 0 ? (sum / (double)cnt) : 0;
      return Math.Round(res * 100, 0);
  }
  }
}

/*
 * One month and year with a list of named integer values; the constructor sets both and starts the
 * list empty rather than null.
 */
using System.Collections.Generic;


namespace BririLor
{
    public class MonthIndicator
    {
        public List<KeyValuePair<string,int>> valueList { get; set; }

      

        public int Month { get; set; }

        public int Year{ get; set; }
       

        public MonthIndicator(int Month, int Year)
        {
            this.Month = Month;
            this.Year = Year;
            valueList = new List<KeyValuePair<string, int>>();
        }
    }
}

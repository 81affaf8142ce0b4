/*
 * One answer's text with its count and its percentage as a decimal.
 */
using System;


namespace BririLor
{
         public class QuestExcel
    {
        public String Answer { get; set; }
        public Int32 Count { get; set; }
        public decimal Percentage { get; set; }
    } 
}

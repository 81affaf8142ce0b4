/*
 * General extension helpers: string cleaning and JavaScript escaping, month arithmetic, reordering
 * and sorted insertion in lists, splitting a list into chunks, and copying DataTable rows into new
 * objects by reflection. MoveAll builds on Move, and Gcm uses ChunkList to batch notification ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;

namespace BririLor
{
    public static class Extensions
    {
        public enum MoveDirection { Up, Down };

        public static string JsonEscape(this string str)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(str);
        }
        static public bool IsNumeric(this string text)
        {
            double test;
            // Uses double.TryParse with current-culture rules; null or empty text gives false.
            return double.TryParse(text, out test);
        }

        public static string JavaScriptEncode (this string value)
        {
            if (value == null) return null;
            // Whitespace-only input returns an empty string, and other text is encoded untrimmed.
            if (value.Trim () == "") return "";
            return System.Web.HttpUtility.JavaScriptStringEncode(value);
        }
        /// <summary>
        /// Null or whitespace-only input becomes null, and anything else is trimmed.
        /// </summary>
        public static string Clear(this string value)
        {
            if (value == null) return null;
            if (value.Trim() == "") return null;
            return value.Trim();
        }

        public static int MonthDifference(this DateTime lValue, DateTime rValue)
        {
            // Counts calendar months only and ignores days, and the result does not depend on
            // argument order. For example, 2021-03-01 against 2020-11-30 gives |(3-11)+12*1| = 4.
            return Math.Abs((lValue.Month - rValue.Month) + 12 * (lValue.Year - rValue.Year));
        }

        /// <summary>
        /// Swaps the item with its neighbour in the chosen direction. Going Up at index 0, or going
        /// Down at or past the last index, leaves the list unchanged.
        /// </summary>
        public static void Move<T>(this IList<T> list, int iIndexToMove, MoveDirection direction)
        {
            if (direction == MoveDirection.Up)
            {
                if (iIndexToMove > 0)
                {
                    T temp = list[iIndexToMove - 1];
                    list[iIndexToMove - 1] = list[iIndexToMove];
                    list[iIndexToMove] = temp;
                }
            }
            else
            {
                if (!(iIndexToMove + 1 > (list.Count - 1)))
                {
                    T temp = list[iIndexToMove + 1];
                    list[iIndexToMove + 1] = list[iIndexToMove];
                    list[iIndexToMove] = temp;
                }
            }

        }

        /// <summary>
        /// Moves the items at the given indexes one place, in list order; one at the edge, or next to
        /// one that stays, stays too, so two moved items never swap.
        /// </summary>
        public static void MoveAll<T>(this IList<T> list, List<int> indexes, MoveDirection direction)
        {
            // Sorts the caller's list in place. Up works from the top and Down from the bottom, so
            // each item moves into a slot its neighbour has already left. For example, Up with
            // [0,1,3]: 0 and 1 match top and stay (top becomes 2), and 3 swaps into 2.
            indexes.Sort();
            if (direction == MoveDirection.Up)
            {
                int top = 0;
                foreach (int index in indexes)
                    if (index == top)
                        top++;
                    else
                        list.Move(index, MoveDirection.Up);
            }
            else
            {
                // bottom marks the lowest slot still blocked. For example, with Count 5 and
                // indexes [3,4] going Down, 4 equals bottom so bottom becomes 3, then 3 equals
                // bottom, so neither moves.
                int bottom = list.Count - 1;
                for (int i = indexes.Count - 1; i >= 0; i--)
                    if (indexes[i] == bottom)
                        bottom--;
                    else
                        list.Move(indexes[i], MoveDirection.Down);
            }
        }


        public static List<List<T>> ChunkList<T>(List<T> theList, int chunkSize)
        {
            // Each item's position divided by chunkSize picks its chunk, and GroupBy keeps
            // first-seen order, so 5 items with chunkSize 2 give [a,b],[c,d],[e]. An empty list
            // gives no chunks, and chunkSize 0 throws DivideByZeroException.
            List<List<T>> returnList =
                (from t in theList.Select((x, i) => new
                {
                    indexgroup = i / chunkSize,
                    data = x
                }).GroupBy(x => x.indexgroup, x => x.data)
                 select (new List<T>(t))).ToList();
            return returnList;
        }

        /// <summary>
        /// Copies each row into a new TSource. Columns are matched to public or non-public instance
        /// properties by name with leading underscores ignored, the comparison is case-sensitive,
        /// and unmatched columns or properties are skipped.
        /// </summary>
        public static List<TSource> ImportSpDataSetToList<TSource>(this DataTable dataTable) where TSource : new()
        {
            List<TSource> dataList = new List<TSource>();

            //Create a list of properties names (taken from a DTO) 
            List<string> DTOProperty_names = typeof(TSource).GetProperties(System.Reflection.BindingFlags.Public |
                                                                           System.Reflection.BindingFlags.Instance |
                                                                           System.Reflection.BindingFlags.NonPublic).Cast<System.Reflection.PropertyInfo>().Select(aProp => aProp.Name.TrimStart('_')).ToList();
            //note. I strip the '_' character to take account of how Entity Framework builds its DTO classes. 


            //Create a list of the SP's output columns 
            List<string> SP_columnHeaders = dataTable.Columns.Cast<DataColumn>().Select(aHeader => aHeader.ColumnName).ToList();


            //Get a list of OutputColumns where they also match a property in the target object (DTO). 
            List<string> matchingColumns_List = DTOProperty_names.Intersect(SP_columnHeaders).ToList();

            //iterate through the source data 
            foreach (DataRow aDataRow in dataTable.AsEnumerable().ToList())
            {
                TSource dataListItem = new TSource();



                //iterate over every matching column and write its value to the target DTO 
                foreach (string aMatchingColumn in matchingColumns_List)
                {
                    //Get the targeted property from the DTO 
                    System.Reflection.BindingFlags propertyFlags = System.Reflection.BindingFlags.Public |
                                                                   System.Reflection.BindingFlags.Instance |
                                                                   System.Reflection.BindingFlags.NonPublic;
                    // Prefers a property literally named "_" plus the column, otherwise the first
                    // whose trimmed name equals it, so when both Name and _Name exist the
                    // underscored one is written.
                    System.Reflection.PropertyInfo aDTOProperty = dataListItem.GetType().GetProperty("_" + aMatchingColumn, propertyFlags)
                                                                  ?? dataListItem.GetType().GetProperties(propertyFlags).First(aProp => aProp.Name.TrimStart('_') == aMatchingColumn);
                    // Every matched property receives a string: DBNull becomes "" and other values
                    // their ToString text. Matched properties must therefore accept a string, or
                    // SetValue throws ArgumentException.
                    object cellValue = (aDataRow[aMatchingColumn] == System.DBNull.Value) ? null : aDataRow[aMatchingColumn];

                    //write a value to the DTO property 
                    if (cellValue == null)
                    {
                        // force it for target string 
                        aDTOProperty.SetValue(dataListItem, "", null);
                    }
                    else
                    {
                        aDTOProperty.SetValue(dataListItem, cellValue.ToString(), null);
                    }
                }

                //add the new DTO object (populated with just the matching properties) to the return List 
                dataList.Add(dataListItem);

            }
            return dataList;



        }

        /// <summary>
        /// Strips the container name and the one character after it, so "photos/a.jpg" with
        /// container "photos" gives "a.jpg". The prefix itself is not compared, and a value shorter
        /// than containerName.Length + 1 throws from Remove. Null gives null, and whitespace-only
        /// gives "".
        /// </summary>
        public static string GetBlobName4SasUri(this string value , string containerName)
        {
            if (value == null) return null;
            if (value.Trim() == "") return "";
          
            string item=value.Remove(0, containerName.Length +1);
           
          

            return item;
        }

        /// <summary>
        /// Inserts before the first element that does not compare less than item, so a sorted list
        /// stays sorted and an equal item goes ahead of existing equals. The scan is linear, and
        /// Comparer&lt;T&gt;.Default is used when no comparer is given. Any exception is caught and
        /// only an empty console line is written.
        /// </summary>
        public static void AddSorted<T>(this ObservableCollection<T> list, T item, IComparer<T> comparer = null)
        {
            try
            {
                if (comparer == null)
                    comparer = Comparer<T>.Default;

                int i = 0;
                while (i < list.Count && comparer.Compare(list[i], item) < 0)
                    i++;
                list.Insert(i, item);
            }
            catch
            {
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Same linear insertion as the ObservableCollection overload but without the catch, so
        /// comparer exceptions reach the caller.
        /// </summary>
        public static void AddSorted<T>(this List<T> list, T item, IComparer<T> comparer = null)
        {
            if (comparer == null)
                comparer = Comparer<T>.Default;

            int i = 0;
            while (i < list.Count && comparer.Compare(list[i], item) < 0)
                i++;
            list.Insert(i, item);
        }
    } 
}

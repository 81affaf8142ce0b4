using System.Collections.Generic;

namespace DataVirtualization
{
    /// <summary> 
    /// Encapsulates functionality required to fetch items on demand to be used in the implementation 
    /// of IList interface in the VirtualList. 
    /// </summary> 
    /// <typeparam name="T">The type of item to fetch.</typeparam> 
    public interface IItemsProvider<T>
    {
        /// <summary> 
        /// Returns an overall number of items available. 
        /// </summary> 
        /// <returns>The number of items available.</returns> 
        int FetchCount();

        /// <summary> 
        /// Returns a requested range of items. 
        /// </summary> 
        /// <param name="startIndex">Specifies at which index in the source the range should start.</param> 
        /// <param name="count">Specifies the number of items to return.</param> 
        /// <returns>A list of requested items.</returns> 
        IList<T> FetchRange(int startIndex, int count);
    }
}

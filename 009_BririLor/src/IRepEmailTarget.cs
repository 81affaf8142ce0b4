/*
 * Contract for a _RepEmailTarget row pairing a RepEmailSourceID with a RepEmailRecipientID, both
 * nullable ints, with no separate ID field.
 */
namespace BririLor
{
	public interface IRepEmailTarget
	{
		/// <summary>
		/// 
        /// SQLField:_RepEmailTarget.RepEmailSourceID
		/// </summary>
		int? _RepEmailSourceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailTarget.RepEmailRecipientID
		/// </summary>
		int? _RepEmailRecipientID{get;set;}
    void Copy(IRepEmailTarget existingobject);
		bool IsEqual(IRepEmailTarget existingobject);
	}
}

/*
 * Contract for a _PotatoBasket row keyed by a nullable int ID, holding one string field, Potato.
 */
namespace BririLor
{
	public interface IPotatoBasket
	{
		/// <summary>
		/// 
        /// SQLField:_PotatoBasket.ID
		/// </summary>
		int? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PotatoBasket.Potato
		/// </summary>
		string _Potato{get;set;}
    void Copy(IPotatoBasket existingobject);
		bool IsEqual(IPotatoBasket existingobject);
	}
}

/*
 * Declares a tag template: country, name, background color, version text, and font, logo, currency
 * and SVG links by Guid. Several of these values are paired with a Has flag.
 */
using System;

namespace BririLor
{
	public interface ITagTemplate
	{
		System.Guid? _ID { get; set; }
		System.Guid? _CountryID { get; set; }
		string _Name { get; set; }
		string _BackgroundColor { get; set; }
		bool? _HasTitle { get; set; }
		string _Subtitle { get; set; }
		bool? _HasSubtitle { get; set; }
		System.Guid? _FontID { get; set; }
		bool? _HasFont { get; set; }
		System.Guid? _LogoID { get; set; }
		bool? _HasLogo { get; set; }
		/// <summary>
		/// _LogoRight and _LogoLeft are separate flags, so this contract does not rule out both
		/// being true or both being null.
		/// </summary>
		bool? _LogoRight { get; set; }
		bool? _LogoLeft { get; set; }
		bool? _HasPrice { get; set; }
		System.Guid? _CurrencyID { get; set; }
		System.Guid? _SvgUserID { get; set; }
		bool? _HasUserSvg { get; set; }
		bool? _HasAppSvg { get; set; }
		System.Guid? _SvgAppID { get; set; }
		string _Version { get; set; }

		void Copy(ITagTemplate existingobject);

		bool IsEqual(ITagTemplate existingobject);
	}
}

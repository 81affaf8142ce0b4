/*
 * Defines the shape of an XML document holding an environment attribute, one subscription and a
 * branch list, with one shared serializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BririLor
{
	[XmlType("RenewSubscriptionXml")]
	public class RenewSubscriptionXml
	{
        static public XmlSerializer xs = new XmlSerializer(typeof(RenewSubscriptionXml));

		[XmlAttribute("Environment")]
		public string Environment;
		
		public Subscription_Ex Subscription;
		
		public List<VBranch_Ex> Items;

	}
}

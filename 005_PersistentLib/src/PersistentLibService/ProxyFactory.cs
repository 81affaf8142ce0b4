/*
 * Builds a service proxy, preferring a type named by the PersistentLibProxyType app setting and
 * falling back to Proxy when none is configured, resolvable or an IProxy.
 */
using System;
using System.Reflection;
using System.Configuration;

namespace PersistentLibService {
	public class ProxyFactory {
		public static IProxy CreateProxy( string url ) {
			IProxy proxy = null;
			string appsetting = "PersistentLibProxyType";
			string type = ConfigurationSettings.AppSettings[appsetting];
			if ( !string.IsNullOrEmpty( type ) ) {
				Type proxytype = Type.GetType( type, false );
				if ( proxytype != null ) {
					object o = null;
					ConstructorInfo ci = null;
					// A (string, string) constructor is tried first, receiving an empty string and
					// the url.
					ci = proxytype.GetConstructor( new Type[] { typeof( string ), typeof( string ) } );
					if ( ci != null )
						o = ci.Invoke( new object[] { "", url } );
					else {
						ci = proxytype.GetConstructor( Type.EmptyTypes );
						if ( ci != null )
							o = ci.Invoke( new object[] { } );
					}
					IProxy tproxy = o as IProxy;
					if ( tproxy != null )
						proxy = tproxy;
				}
			}
			if ( proxy == null ) {
				proxy = new Proxy();
			}
			// Url is assigned for every proxy, including a configured one.
			proxy.Url = url;
			return proxy;
		}
	}
}

/*
 * Holds a service address and its credentials, both fixed at construction and exposed read-only;
 * neither is checked for null.
 */
using System;
using System.Net;

namespace PersistentLib {
	public class UrlInfo : IUrlInfo {
		private ICredentials credentials;
		private Uri url;
		public UrlInfo(Uri url, ICredentials credentials) {
			this.url = url;
			this.credentials = credentials;
		}
		public ICredentials Credentials {
			get {
				return credentials;
			}
		}
		public Uri Url {
			get {
				return url;
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.IO;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.ComponentModel;
using PersistentLibService;

namespace PersistentLib
{
	public enum selectMethod { adapter, datareader, dataset }

	/// <summary>
	/// Core SqlSupport Class, Works For MSSql and Others.
	/// </summary>
	public abstract class SqlFactoryBaseStateless : IDisposable, INotifyPropertyChanged, ISqlFactory
	{
		#region INotifyPropertyChanged Members

		private PropertyChangedEventHandler PropertyChangedEvent;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { PropertyChangedEvent = (PropertyChangedEventHandler) Delegate.Combine(PropertyChangedEvent, value); }
			remove { PropertyChangedEvent = (PropertyChangedEventHandler) Delegate.Remove(PropertyChangedEvent, value); }
		}
		/// <summary>
		/// Indicates if the factory should send the property change evet.
		/// </summary>
		[XmlIgnore]
		public bool IsSendPropertyChangedEnabled { get; set; }
		protected RemoteRequest _p_SelectedRemoteRequest = null;

		
		/// <summary>
		/// Raises The PropertyChanged Event
		/// </summary>
		/// <param name="propertyName">Name of the property that has changed.</param>
		public virtual void SendPropertyChanged(string propertyName)
		{
			if (IsSendPropertyChangedEnabled)
			{
				if (PropertyChangedEvent != null)
				{
					PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		#endregion
		#region command tables

		/// <summary>
		/// Managedthread which this instance was created in.
		/// </summary>
		public readonly int ManagedThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

		#endregion
		#region data validation
		/// <summary>
		/// Returns the string needed for the paramters type property for the current database. 
		/// ex: ( SqlServer - SqlDbType.VarChar, Mysql - DbType.String )
		/// </summary>
		/// <param name="columntype">Type of the column.</param>
		/// <returns></returns>
		public abstract string ParameterType(Type columntype);


		#endregion
		#region Connection and Command

		/// <summary>
		/// Gets the SqlConnection to the current database.
		/// </summary>
		public abstract IDbConnection GetConnection();

		/// <summary>
		/// Gets the adapter for the specified command.
		/// </summary>
		/// <param name="cmd">Command To Use When Using The Adapter</param>
		/// <returns></returns>
		public abstract IDataAdapter GetAdapter(IDbCommand cmd);

		/// <summary>
		/// Gets the Dataset from the Specified Command.
		/// </summary>
		/// <param name="cmd">Command to Execute And Populate DataSet With.</param>
		/// <returns></returns>
		public abstract DataSet GetDataSet(IDbCommand cmd);

		/// <summary>
		/// Creates a new parameter object
		/// </summary>
		/// <param name="name">Name to give it in this instance of the factory.</param>
		/// <param name="dbtype">DbType of the parameter.</param>
		/// <returns></returns>
		public abstract IDbDataParameter CreateParam(string name, DbType dbtype);

		/// <summary>
		/// Creates a new parameter object
		/// </summary>
		/// <param name="name">Name to give it in this instance of the factory.</param>
		/// <param name="dbtype">SqlDbType like SqlServer.SqlDbType-NVarChar. </param>
		/// <returns></returns>
		public abstract IDbDataParameter CreateParam(string name, int dbtype);

		/// <summary>
		/// Creates a new parameter object
		/// </summary>
		/// <param name="name">Name to give it in this instance of the factory.</param>
		/// <param name="dbtype">SqlDbType like SqlServer.SqlDbType-NVarChar. </param>
		/// <returns></returns>
		public abstract IDbDataParameter CreateParam(string name, object dbtype);
		#endregion
		#region Helpers

		//Utility for find methods for Client Server method of execution.
		protected virtual System.Reflection.MethodInfo FindMethodInfo(Type type, string methodName, List<Type> paramTypeList, List<object> paramValueList, bool isStatic, bool isGeneric)
		{
			BindingFlags bflags = BindingFlags.Public |
												(isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
			MethodInfo method = null;
			try
			{
				method = type.GetMethod(methodName, bflags, null, paramTypeList.ToArray(), null);
				if (method == null && (paramValueList.Count == 0 || paramValueList[0] != this))
				{
					//try to insert the sqlfactory unless it is already the first parameter.
					paramTypeList.Insert(0, typeof(ISqlFactory));
					paramValueList.Insert(0, this);
					method = type.GetMethod(methodName, bflags, null, paramTypeList.ToArray(), null);
				}
			}
			catch (AmbiguousMatchException)
			{
				
				MethodInfo[] Methods = null;
				Methods = type.GetMethods(bflags);

				if (Methods != null && Methods.Length > 0)
				{
					foreach (MethodInfo m in Methods)
					{
						if (m.Name == methodName && m.IsGenericMethod == isGeneric)
						{
							ParameterInfo[] pi = m.GetParameters();
							if (pi.Length == paramTypeList.Count)
							{
								bool b = true;
								for (int i = 0; i < pi.Length; i++)
								{
									if ((paramTypeList[i] == pi[i].ParameterType) || (paramTypeList[i].IsSubclassOf(pi[i].ParameterType)))
									{
									}
									else
									{
										b = false;
										break;
									}
								}
								if (b)
								{
									method = m;
									break;
								}
							}
						}
					}
				}
			}


			return method;
		}


		#endregion
		#region Remote Execute Request Property
		public virtual PersistentLibService.IProxy CreateProxy()
		{
			return PersistentLibService.ProxyFactory.CreateProxy(ConnectionUrl);
		}

		/// <summary>
		/// Executes the remote request by accessing the web service.
		/// </summary>
		/// <param name="request">The RemoteRequest Object</param>
		/// <param name="rootType">root type, usually the populated value List of Objects.</param>
		/// <param name="helperAssemblies">Additional Assemblies To add to the search path.</param>
		/// <returns></returns>
		public virtual object ExecuteRequestClientSide(RemoteRequest request, Type rootType, params Assembly[] helperAssemblies)
		{
			request.ExecBegin = DateTime.Now;
			if (this._CollectRequests) _RequestList.Add(request);

			request.Result = CreateProxy().ExecuteRequest(request.AsString(rootType, helperAssemblies));
			request.ExecEnd = DateTime.Now;
			return request.Result;
		}

		/// <summary>
		/// Executes a remote request on the server side.
		/// </summary>
		/// <param name="request">The RemoteRequest Object</param>
		/// <param name="rootType">root type, usually the populated value List of Objects.</param>
		/// <param name="helperAssemblies">Additional Assemblies To add to the search path.</param>
		/// <returns></returns>
		public virtual object ExecuteRequestServerSide(RemoteRequest request, Type rootType, params Assembly[] helperAssemblies)
		{
			Type t = request.GetInstanceType(rootType, helperAssemblies);
			if (t != null && typeof(ISqlFactoryContainer).IsAssignableFrom(t))
			{
				object instance = request.GetInstance(this, rootType, helperAssemblies);
				if (instance != null)
				{
					(instance as ISqlFactoryContainer).SqlFactory = this;
				}

				//prepare
				List<Type> TypeList = request.GetParameterTypes(rootType,helperAssemblies);
				List<object> ValueList = request.GetParameterValues(this, rootType, helperAssemblies);
				List<Type> MethodBindingList = request.GetMethodBindings(rootType, helperAssemblies);
				MethodInfo method = FindMethodInfo
					(
						t,
						request.Method,
						TypeList,
						ValueList,
						instance == null,
						MethodBindingList != null && MethodBindingList.Count > 0
					);

				if (method != null)
				{
					if (MethodBindingList != null && MethodBindingList.Count > 0)
						method = method.MakeGenericMethod(MethodBindingList.ToArray());
					if (TypeList.Count == 0)
					{
						request.Result = method.Invoke(instance, null);
					}
					else
					{
						request.Result =
							method.Invoke(instance, ValueList.ToArray());
					}
				}
				else throw new Exception("Method " + request.Method + " for Type " + t.Name + " not found.");

			}
			else throw new Exception("Unresolved Type " + request.TypeName);

			return request.Result;
		}

		/// <summary>
		/// Executes a remote request
		/// </summary>
		/// <param name="request">The RemoteRequest Object</param>
		/// <param name="rootType">root type, usually the populated value List of Objects.</param>
		/// <param name="helperAssemblies">Additional Assemblies To add to the search path.</param>
		/// <returns></returns>
		public virtual object ExecuteRequest(RemoteRequest request, Type rootType, params Assembly[] helperAssemblies)
		{
			if (!IsLocal())
			{
				return ExecuteRequestClientSide(request, rootType, helperAssemblies);
			}
			else
			{
				return ExecuteRequestServerSide(request, rootType, helperAssemblies);
			}
		}

		/// <summary>
		/// Translates a Remote Request In Serialized Form To A Class Instance
		/// </summary>
		/// <param name="request">Remote Request</param>
		/// <returns></returns>
		public virtual RemoteRequest ParseRemoteRequest(string request)
		{
			return RemoteRequest.Parse(request);
		}

		/// <summary>
		/// Executes a remote request in serialized form.
		/// </summary>
		/// <param name="request">The RemoteRequest Object In Serialized Form.</param>
		/// <param name="rootType">root type, usually the populated value List of Objects.</param>
		/// <param name="helperAssemblies">Additional Assemblies To add to the search path.</param>
		/// <returns></returns>
		public virtual object ExecuteRequest(string request, Type rootType, params Assembly[] helperAssemblies)
		{
			RemoteRequest r = ParseRemoteRequest(request);
			return ExecuteRequest(r, rootType, helperAssemblies);
		}
		#endregion
		#region remote execution

		/// <summary>
		/// Creates a new Remote Request Object
		/// </summary>
		/// <param name="typeName">Name Of The Type To Create On The Server Side.</param>
		/// <param name="instance">State Data To Deserialize On The Server Side</param>
		/// <param name="instanceText">The State Data In Serialized Form.</param>
		/// <param name="method">Method Name To Invoke</param>
		/// <param name="methodBindings"> Array Of Type Names Containing Generic Types To Use In Generic Methods.</param>
		/// <param name="parameterTypes"> Array Of Parameters Types.</param>
		/// <param name="parameterValues"> Array Of parameter values in the same order as parameterTypes. These values are serialized.</param>
		/// <returns></returns>
		public virtual RemoteRequest GetRemoteRequest
			(
			string typeName,
			object instance,
			string instanceText,
			string method,
			string[] methodBindings,
			string[] parameterTypes,
			object[] parameterValues
			)
		{
			return new RemoteRequest()
			{	TypeName = typeName, 
				InstanceObject = instance, 
				InstanceText = instanceText, 
				Method = method, 
				MethodBindings = methodBindings, 
				ParameterTypes = parameterTypes, 
				ParameterValues = parameterValues, 
				Timestamp = DateTime.Now
			};
		}

		/// <summary>
		/// Creates a new Remote Request Object
		/// </summary>
		/// <param name="branchcode">Branch Code For User</param>
		/// <param name="computername">Computer Name For User</param>
		/// <param name="username">Name Of User</param>
		/// <param name="authuser">Name Of User If Different Than User For Auditing.</param>
		/// <param name="system">Name Of System The User Is Accessing</param>
		/// <param name="typeName">Name Of The Type To Create On The Server Side.</param>
		/// <param name="instance">State Data To Deserialize On The Server Side</param>
		/// <param name="instanceText">The State Data In Serialized Form.</param>
		/// <param name="method">Method Name To Invoke</param>
		/// <param name="methodBindings"> Array Of Type Names Containing Generic Types To Use In Generic Methods.</param>
		/// <param name="parameterTypes"> Array Of Parameters Types.</param>
		/// <param name="parameterValues"> Array Of parameter values in the same order as parameterTypes. These values are serialized.</param>
		/// <returns></returns>
		public virtual RemoteRequest GetRemoteRequest
			(
			string branchcode,
			string computername,
			string username,
			string authuser,
			string system,
			string typeName,
			object instance,
			string instanceText,
			string method,
			string[] methodBindings,
			string[] parameterTypes,
			object[] parameterValues
			)
		{
			return new RemoteRequest() 
			{	TypeName = typeName, 
				InstanceObject = instance, 
				InstanceText = instanceText, 
				Method = method, 
				MethodBindings = methodBindings, 
				ParameterTypes = parameterTypes, 
				ParameterValues = parameterValues, 
				Timestamp = DateTime.Now, 
				UserName = username ,  
				AuthUser = authuser, 
				BranchCode = branchcode, 
				ComputerName = computername, 
				System=system
			};
		}
		#endregion
		#region serialization

		/// <summary>
		/// Serializes the specified object using the current serializer.
		/// </summary>
		/// <param name="data">Object to serialize.</param>
		/// <returns></returns>
		public virtual string Serialize(object data)
		{
			using (StringWriter strout = new StringWriter(System.Globalization.CultureInfo.CurrentCulture))
			{
				XmlSerializer serializer = new XmlSerializer(data.GetType());
				serializer.Serialize(strout, data);
				return strout.ToString();
			}
		}

		/// <summary>
		/// Deserializes the value.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <param name="updateCache">if set to <c>true</c> [update cache].</param>
		/// <returns></returns>
		public virtual T Deserialize<T>(string data, T defaultValue, bool updateCache)
		{
			if (data == null || data.Trim() == "") return defaultValue;

			StringReader strout = new StringReader(data);
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				T instance = (T)serializer.Deserialize(strout);
				if (instance is IList)
				{
					if (updateCache && this.LastCacheContext != null)
					{
						//rebuild with cache objects instead.
						ConstructorInfo ci = instance.GetType().GetConstructor(Type.EmptyTypes);
						if (ci != null)
						{
							IList newilist = ci.Invoke(null) as IList;
							if (newilist != null)
							{
								foreach (object o in instance as ICollection)
								{
									PersistentTable pt = o as PersistentTable;

									if (pt != null)
									{
										if (pt.RowID != null)
										{
											PersistentTable p2 = this.LastCacheContext.Find(pt.RowID, o.GetType());
											if (p2 != null)
											{
												newilist.Add(p2);
												if (!p2.IsModified())
												{
													p2.CopyDataFrom(pt);
												}
											}
											else
											{
												newilist.Add(pt);
												this.LastCacheContext.Add(pt.RowID, pt);
												pt.AfterDeserialize(this);
											}
										}
										else
										{
											newilist.Add(o);
											pt.AfterDeserialize(this);
										}
									}
									else
									{
										newilist.Add(o);
									}
								}
								instance = (T)newilist;
							}
						}
					}
					else
					{
						foreach (object o in instance as ICollection)
						{
							PersistentTable pt = o as PersistentTable;
							if (pt != null)
							{
								pt.AfterDeserialize(this);
							}
						}
					}
				}
				else
				{
					PersistentTable pt = instance as PersistentTable;
					if (pt != null)
					{
						if (updateCache && this.LastCacheContext != null && pt.RowID != null)
						{
							PersistentTable p = this.LastCacheContext.Find(pt.RowID, pt.GetType());
							if (p == null) //not found in cache, let˛s add to cache
							{
								this.LastCacheContext.Add(pt.RowID, pt);
							}
							else
							{
								if (!p.IsModified()) //not modified
								{
									p.CopyDataFrom(pt);
								}
								instance = (T)(object)p;
							}
						}
						pt.AfterDeserialize(this);
					}
				}

				return instance;
			}
			finally
			{
				if (strout != null) strout.Dispose();
			}
		}

		/// <summary>
		/// Deserializes the specified data.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="t">Type of PersistentObject To Expect.</param>
		/// <param name="updateCache">if set to <c>true</c> Run the data through the current cachecontext (if any) with updated data and returns the result. </param>
		/// <returns></returns>
		public virtual PersistentTable Deserialize(string data, Type t, bool updateCache)
		{
			if (data == null) return null;


			StringReader strout = new StringReader(data);
			try
			{
				XmlSerializer serializer = new XmlSerializer(t);
				object instance = serializer.Deserialize(strout);
				if (instance is IList)
				{
					//rebuild for new cache object references

					if (LastCacheContext != null)
					{
						ConstructorInfo ci = instance.GetType().GetConstructor(Type.EmptyTypes);
						if (ci != null)
						{
							IList newilist = ci.Invoke(null) as IList;
							if (newilist != null)
							{
								foreach (object o in instance as ICollection)
								{
									PersistentTable pt = o as PersistentTable;

									if (pt != null)
									{
										if (pt.RowID != null)
										{
											PersistentTable p2 = LastCacheContext.Find(pt.RowID, o.GetType());
											if (p2 != null)
											{
												newilist.Add(p2);
												if (!p2.IsModified())
												{
													p2.CopyDataFrom(pt);
												}
											}
											else
											{
												newilist.Add(pt);
												LastCacheContext.Add(pt.RowID, pt);
												pt.AfterDeserialize(this);
											}
										}
										else
										{
											newilist.Add(o);
											pt.AfterDeserialize(this);
										}
									}
									else
									{
										newilist.Add(o);
									}
								}
								instance = newilist;
							}
						}
					}
					else
					{
						foreach (object o in instance as ICollection)
						{
							PersistentTable pt = o as PersistentTable;
							if (pt != null)
							{
								pt.AfterDeserialize(this);
							}
						}

					}

				}
				else
				{
					PersistentTable pt = instance as PersistentTable;
					if (pt != null)
					{
						if (LastCacheContext != null && pt.RowID != null)
						{
							PersistentTable p = LastCacheContext.Find(pt.RowID, pt.GetType());
							if (p == null) //not found in cache, let˛s add to cache
							{
								this.LastCacheContext.Add(pt.RowID, pt);
							}
							else
							{
								if (!p.IsModified()) //not modified
								{
									p.CopyDataFrom(pt);
								}
								instance = p; //return cache instance.
							}
						}
						pt.AfterDeserialize(this);
					}
				}

				return instance as PersistentTable;
			}
			finally
			{
				if (strout != null) strout.Dispose();
			}

		}

		/// <summary>
		/// Deserializes the V2.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="t">Type of PersistentObject To Expect.</param>
		/// <param name="updateCache">if set to <c>true</c> [update cache].</param>
		/// <returns></returns>
		public virtual object DeserializeV2(string data, Type t, bool updateCache)
		{
			if (data == null) return null;


			StringReader strout = new StringReader(data);
			try
			{
				XmlSerializer serializer = new XmlSerializer(t);
				object instance = serializer.Deserialize(strout);
				if (instance is IList)
				{
					//rebuild for new cache object references

					if (LastCacheContext != null)
					{
						ConstructorInfo ci = instance.GetType().GetConstructor(Type.EmptyTypes);
						if (ci != null)
						{
							IList newilist = ci.Invoke(null) as IList;
							if (newilist != null)
							{
								foreach (object o in instance as ICollection)
								{
									PersistentTable pt = o as PersistentTable;

									if (pt != null)
									{
										if (pt.RowID != null)
										{
											PersistentTable p2 = LastCacheContext.Find(pt.RowID, o.GetType());
											if (p2 != null)
											{
												newilist.Add(p2);
												if (!p2.IsModified())
												{
													p2.CopyDataFrom(pt);
												}
											}
											else
											{
												newilist.Add(pt);
												LastCacheContext.Add(pt.RowID, pt);
												pt.AfterDeserialize(this);
											}
										}
										else
										{
											newilist.Add(o);
											pt.AfterDeserialize(this);
										}
									}
									else
									{
										newilist.Add(o);
									}
								}
								instance = newilist;
							}
						}
					}
					else
					{
						foreach (object o in instance as ICollection)
						{
							PersistentTable pt = o as PersistentTable;
							if (pt != null)
							{
								pt.AfterDeserialize(this);
							}
						}

					}

				}
				else
				{
					PersistentTable pt = instance as PersistentTable;
					if (pt != null)
					{
						if (LastCacheContext != null && pt.RowID != null)
						{
							PersistentTable p = LastCacheContext.Find(pt.RowID, pt.GetType());
							if (p == null) //not found in cache, let˛s add to cache
							{
								this.LastCacheContext.Add(pt.RowID, pt);
							}
							else
							{
								if (!p.IsModified()) //not modified
								{
									p.CopyDataFrom(pt);
								}
								instance = p; //return cache instance.
							}
						}
						pt.AfterDeserialize(this);
					}
				}

				return instance;
			}
			finally
			{
				if (strout != null) strout.Dispose();
			}

		}


		#endregion
		#region Remote Execution

		/// <summary>
		/// Indicates if requests are collected in the request list.
		/// </summary>
		public virtual bool _CollectRequests
		{
			get
			{
				return _p_CollectRequests;
			}
			set
			{
				_p_CollectRequests = value;
				SendPropertyChanged("_CollectRequests");
			}
		}
		protected bool _p_CollectRequests = false;

		protected BindingList<RemoteRequest> _p_RequestList;
		/// <summary>
		/// The list of requests made so far.
		/// </summary>
		public virtual BindingList<RemoteRequest> _RequestList
		{
			get { return _p_RequestList; }
			set { _p_RequestList = value; }
		}

		/// <summary>
		/// Clears The History Of Requests
		/// </summary>
		public virtual void ClearRequestList()
		{
			_RequestList.Clear();
		}

		/// <summary>
		/// Gets or sets the selected remote request. The factory must be configured to Collect The Requests. 
		/// Use The _CollectRequests Property.
		/// </summary>
		/// <value>The _ selected remote request.</value>
		public virtual RemoteRequest _SelectedRemoteRequest
		{
			get
			{
				return _p_SelectedRemoteRequest;
			}
			set
			{
				_p_SelectedRemoteRequest = value;
				SendPropertyChanged("_SelectedRemoteRequest");
			}
		}

		/// <summary>
		/// Executes a local request on the client side (this) using Soap Web Service
		/// </summary>
		/// <param name="type">Type Of Object To Execute Method Against</param>
		/// <param name="instance">Serialized Instance Data In Xml Form</param>
		/// <param name="method">Method Name To Invoke</param>
		/// <param name="types">Paramater Types</param>
		/// <param name="parameters">Parameter Values</param>
		/// <returns></returns>
		public virtual object ExecuteLocalClientSide(string type, string instance, string method, string[] types, object[] parameters)
		{
			RemoteRequest r = GetRemoteRequest(type, null /*instance object*/, instance, method, null, types, parameters);

			if (this._CollectRequests)
			{
				_RequestList.Add(r);
			}

			r.ExecuteLocal(this);
			return r.Result;
		}
		#endregion
		#region Local Execution

		/// <summary>
		/// Executes the local.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="instance">The instance.</param>
		/// <param name="method">The method.</param>
		/// <param name="types">The types.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		[WebMethod]
		public virtual object ExecuteLocal(string type, string instance, string method, string[] types, object[] parameters)
		{
			if (!IsLocal())
			{
				return ExecuteLocalClientSide(type, instance, method, types, parameters);
			}
			else
			{
				Type t = Type.GetType(type);
				if (t != null && typeof(ISqlFactoryContainer).IsAssignableFrom(t))
				{
					object o = null;
					if (instance != null)
					{
						o = Deserialize(instance, t, true);
                    }
                    List<Type> typelist = new List<Type>();
                    List<object> valuelist = new List<object>();

                    if (types != null && parameters != null && types.Length == parameters.Length)
                    {
                        int j = 0;
                        foreach (string s in types)
                        {   Type t2 =Type.GetType(s);
                            typelist.Add(t2);
                            if (t2 == typeof(ISqlFactory) || t2.IsSubclassOf(typeof(SqlFactoryBaseStateless)))
                            {
                                valuelist.Add(this);
                            }
                            else
                            {
                                valuelist.Add(parameters[j]);
                            }
                            j++;
                             
                        }
                    } 
                    MethodInfo mi =  FindMethodInfo(t, method, typelist , valuelist, o == null, false);

                    if (mi != null)
                    {
                        if (typelist.Count == 0)
                        {
                            return mi.Invoke(o, null);
                        }
                        else
                        {
                            return mi.Invoke(o, valuelist.ToArray());
                        }
                    }
                    else throw new Exception("Method " + method + " for Type " + t.Name + " not found.");
				}
				else throw new Exception("Unresolved Type " + type);
			}
		}

		/// <summary>
		/// Executes the local.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="instance">The instance.</param>
		/// <param name="method">The method.</param>
		/// <param name="methodbindings">The methodbindings.</param>
		/// <param name="types">The types.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		public virtual object ExecuteGenericLocal(string type, string instance, string method, string[] methodbindings, string[] types, object[] parameters)
		{
			if (!IsLocal())
			{
				RemoteRequest r = GetRemoteRequest(type, null /*instance object*/, instance, method, methodbindings, types, parameters);
				if (this._CollectRequests)
				{
					_RequestList.Add(r);
				}
				r.ExecuteGenericLocal(this);
				return r.Result;
			}
			else
			{
				Type t = Type.GetType(type);
				if (t != null && typeof(ISqlFactoryContainer).IsAssignableFrom(t))
				{
					object o = null;
					if (instance != null)
					{
						XmlSerializer serializer = new XmlSerializer(t);
						using (StringReader strout = new StringReader(instance))
						{
							o = serializer.Deserialize(strout);
						}
						(o as PersistentTable).SqlFactory = this;
                    }
                    List<Type> typelist = new List<Type>();
                    List<object> valuelist = new List<object>();


                    if (types != null && parameters != null && types.Length == parameters.Length)
                    {
                        int j = 0;
                        foreach (string s in types)
                        {   Type t2 =Type.GetType(s);
                            typelist.Add(t2);
                            if (t2 == typeof(ISqlFactory) || t2.IsSubclassOf(typeof(SqlFactoryBaseStateless)))
                            {
                                valuelist.Add(this);
                            }
                            else
                            {
                                valuelist.Add(parameters[j]);
                            }
                            j++;
                             
                        }
                    } 
                    MethodInfo mi = null;
                    if (o != null)
                    {
                        mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, typelist.ToArray(), null);
                    }
                    else
                    {
                        mi = t.GetMethod(method, BindingFlags.Static | BindingFlags.Public, null, typelist.ToArray(), null);
                    } 
					if (mi != null)
					{
                        if (methodbindings != null && methodbindings.Length > 0)
                        {
                            List<Type> bindinglist = new List<Type>();
                            foreach (string s in methodbindings)
                            {  Type t2 = Type.GetType(s);
                                if (t2 == null)
                                {
                                    throw new Exception("Unable to Resolve Type: " + s);
                                }
                                bindinglist.Add(t2);
                            }
                            mi = mi.MakeGenericMethod(bindinglist.ToArray());
                        }
                        if (typelist.Count == 0)
                        {
                            return mi.Invoke(o, null);
                        }
                        else
                        {
                            return mi.Invoke(o, valuelist.ToArray());
                        }
					}
					else throw new Exception("Method " + method + " for Type " + t.Name + " not found.");
				}
				else throw new Exception("Unresolved Type " + type);
			}
		}
		#endregion
		#region Connection

		/// <summary>
		/// Gets or sets the ConnectionURL.
		/// </summary>
		/// <value>The ConnectionURL.</value>
		public string ConnectionUrl
		{
			get { return p_connectionURL; }
			set { p_connectionURL = value; }
		}
		private string p_connectionURL;

		/// <summary>
		/// Returns and Set the Current Transaction.
		/// </summary>
		/// <value>The transaction.</value>
        protected IDbTransaction Transaction
        {
            get { return this.p_transaction; }
            set { this.p_transaction = value; }
        }
		private IDbTransaction p_transaction;

		/// <summary>
		/// Returns and Set the Current SqlConnectionString.
		/// </summary>
		/// <value>The  const SqlConnection string.</value>
        public string ConnectionString
        {
            get { return this.p_connectionstring; }
            set { this.p_connectionstring = value; }
        }
		private string p_connectionstring;

		/// <summary>
		/// Private Connection Object.
		/// </summary>
		protected IDbConnection Connection
		{
			get { return p_connection; }
			set { p_connection = value; }
		}
		private IDbConnection p_connection;

		/// <summary>
		/// Gets or sets the command timeout. If null the default timeout is used.
		/// </summary>
		/// <value>The command timeout.</value>
		public virtual int? CommandTimeout
		{
            get 
            {
                return p_commandtimeout;
            }
            set 
            {
                p_commandtimeout=value;
            }
		}

		/// <summary>
		/// private stored value for CommandTimeout
		/// </summary>
		protected int? p_commandtimeout=null;

		#endregion
		#region Utility functions

		/// <summary>
		/// Default Constructor That Sets The Select Method To DataSet.
		/// </summary>
		protected SqlFactoryBaseStateless()
		{
			SelectMethod = selectMethod.dataset;
			_RequestList = new BindingList<RemoteRequest>();

		}

		/// <summary>
		/// Default Constructor With ConnectionString
		/// </summary>
		/// <param name="ConnectionString">The ConnectionString.</param>
		protected SqlFactoryBaseStateless(string ConnectionString)
			: this()
		{
			this.ConnectionString = ConnectionString;
		}

		/// <summary>
		/// Default Constructor With String And Url. The Url is used as the base url for the remote request.
		/// </summary>
		/// <param name="ConnectionString">The ConnectionString.</param>
		/// <param name="Url">The URL.</param>
		protected SqlFactoryBaseStateless(string ConnectionString, string Url)
			: this(ConnectionString)
		{
			ConnectionUrl = Url;
		}

		/// <summary>
		/// Logs the message.
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="message">The message.</param>
		public virtual void LogMessage(string title, string message)
		{
			if (this.Logger != null)
			{
				this.Logger.Write(title);
				this.Logger.WriteLine(message);
			}
		}

		/// <summary>
		/// Logs the message.
		/// </summary>
		/// <param name="message">The message.</param>
		public virtual void LogMessage(string message)
		{
			if (this.Logger != null)
			{
				this.Logger.WriteLine(message);
			}
		}
		#endregion
		#region Transaction

		/// <summary>
		/// Determines if the Factory Is Local.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if this instance is local; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool IsLocal()
		{
			return (this.ConnectionUrl == null);
		}

		/// <summary>
		/// Returns the current transaction if one is open, if one is not open a new one is created
		/// and returned and the factory is set to the new tran. 
		/// This Method Only Makes Sense On Local Data Connections where the factory the client holds is the
		/// same as the one the other is on the server.
		/// </summary>
		/// <returns>Returns the current transaction if one is open, if one is not open a new one is created
		/// and returned and the factory is set to the new tran.</returns>
        public virtual Transaction GetTransaction()
        {
            throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
        }
        /// <summary>
        /// Gets or sets the first cache context.
        /// </summary>
        /// <value>The first cache context.</value>
        public CacheContext FirstCacheContext 
        { 
            get
            {
                return this.firstcontext;
            }
            set
            {
                this.firstcontext=value;
            }
        }
        private CacheContext firstcontext = null;



        /// <summary>
        /// Gets or sets the last cache context.
        /// </summary>
        /// <value>The last context.</value>
        public CacheContext LastCacheContext 
        {             
            get
		    {
                return this.lastContext;
            }
            set
            {
                this.lastContext=value;
            }
        }
        private CacheContext lastContext = null;


		/// <summary>
		/// Gets the cache context.
		/// </summary>
		/// <returns></returns>
		public virtual CacheContext GetCacheContext()
		{
			if (FirstCacheContext == null)
			{
				FirstCacheContext = new CacheContext(this);
				LastCacheContext = FirstCacheContext;
			}
			else
			{
				LastCacheContext = (LastCacheContext ?? FirstCacheContext).Context;
			}
			return LastCacheContext;
		}
		/// <summary>
		/// Returns the current transaction if one is open, if one is not open a new one is created
		/// and returned and the factory is set to the new tran.
		/// Manually Setting The Transaction returns the set transaction. 
		/// This Method Only Makes Sense On Local Data Connections where the factory the client holds is the
		/// same as the one the other is on the server.
		/// 
		/// Note That You Could Favor GetTransaction As It 
		/// Does What You Most Likely Expect If Done Within A Using Block.
		/// </summary>
		/// <value>The current transaction.</value>
        public virtual Transaction CurrentTransaction
        {
            get
            {
                throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
            }
            set
            {
                throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
            }
        }
        /// <summary>
        /// Returns true if any transaction is open.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsOpenTransaction()
        {
            throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
        }

        /// <summary>
        /// Begins a transaction. There Is No Enforced One Transaction Limit With Ado.NET
        /// Consider using GetTransaction Instead.
        /// </summary>
        public virtual void BeginTransaction()
        {
            throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
        }

        /// <summary>
        /// Only Commits The Top Most Transaction (Only Valid Option Anyway)
        /// </summary>
        public virtual void Commit()
        {
            throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
        }
        /// <summary>
        /// Rolls Back The Top Most Transaction (Only Valid Option Anyway)
        /// </summary>
        public virtual void Rollback()
        {
            throw new NotSupportedException("Transactions Are Not Supported By A Non Local Factory");
        }
        //Raises the first transaction commit event.
        public virtual void FirstTransactionCommit(Transaction t)
        {
            if(OnFirstTransactionCommit!=null)OnFirstTransactionCommit(this, new TransactionEventArgs(t));
        }

        public virtual void FirstTransactionRollback(Transaction t)
        {
            if(OnFirstTransactionRollback!=null)OnFirstTransactionRollback(this, new TransactionEventArgs(t));
        }

        /// <summary>
        /// Occurs when the first transaction has commited.
        /// </summary>
        public event EventHandler OnFirstTransactionCommit;

        /// <summary>
        /// Occurs when the first transaction has rolled back.
        /// </summary>
        public event EventHandler OnFirstTransactionRollback;
		#endregion
		#region Data Execution
		/// <summary>
		/// Returns and sets how the sqlfactory executes selects. Can Return A DataSet, Adapter, or DataReader.
		/// </summary>
		/// <value>The select method in use.</value>
		public selectMethod SelectMethod
		{
			get { return p_selectmethod; }
			set { p_selectmethod = value; }
		}
        private selectMethod p_selectmethod;

        /// <summary>
		/// Returns the Command Object With The Specified UnBound parameters. 
		/// The parameters are added using the ? as the instance. 
		/// The command is returned as prepared.
		/// 
		/// The commmand object should be disposed when finished.
		/// </summary>
		/// <param name="querystring">The query.</param>
		/// <param name="paramlist">Unbound parameters.</param>
		/// <returns></returns>
        public virtual IDbCommand GetCommand(string querystring, IEnumerable<IDbDataParameter> paramlist)
        {
            throw new NotSupportedException("GetCommand Operation Is Not Supported By A Non Local Factory");
        }

        /// <summary>
		/// Returns the Command Object With The Specified UnBound parameter.
		/// The parameter is added using the ? as the instance.
		/// The command is returned as prepared.
		/// 
		/// The commmand object should be disposed when finished.   
		/// </summary>
		/// <param name="querystring">The query.</param>
		/// <param name="paramlist">Unbound parameter.</param>
		/// <returns></returns>
        public virtual IDbCommand GetCommand(string querystring, IDbDataParameter paramlist)
        {
            throw new NotSupportedException("GetCommand Operation Is Not Supported By A Non Local Factory");
        }

        /// <summary>
		/// Returns the Command Object With No Parameters
		/// The command is returned as prepared.
		/// 
		/// The commmand object should be disposed when finished.
		/// </summary>
		/// <param name="querystring">The query.</param>
		/// <returns></returns>
		public virtual IDbCommand GetCommand(string querystring)
        {
            throw new NotSupportedException("GetCommand Operation Is Not Supported By A Non Local Factory");
        }

        /// <summary>
        /// Returns the Command Object With The Specified parameters
        /// The command is returned as prepared.
        /// 
        /// The commmand object should be disposed when finished.
        /// </summary>
        /// <param name="querystring">The query.</param>
        /// <param name="paramlist">Enumerable Of DataParameters</param>
        /// <returns></returns>
		protected virtual IDbCommand GetCommand(string querystring, IEnumerable<DataParameter> paramlist)
		{
			IDbCommand cmd = null;
			IDbConnection cn = null;
			if (Connection != null) cn = Connection;
            else
            {
                cn = GetConnection();
            } 
			cmd = cn.CreateCommand();
			if(CommandTimeout.HasValue)cmd.CommandTimeout=CommandTimeout.Value;
			cmd.CommandText = querystring;
			if (paramlist != null) PrepareParameters(cmd, paramlist);
			return cmd;
		}

		/// <summary>
		/// Disposes of the command and clears the parameters list. Should be used instead of straight cmd.Dispose, as this
		/// sets up the command properly for the next use.
		/// </summary>
		/// <param name="cmd">The command.</param>
		public virtual void ReleaseCommand(IDbCommand cmd)
		{
			cmd.Parameters.Clear();
			cmd.Dispose();
		}

        



		#region IDbCommand Queries

		/// <summary>
		///  Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter.
		/// 
		/// Executes a nonquery command. If parameters are specified they will be added using ?
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		public virtual int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		///  Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter. The Connection Override Become The 
		/// ConnectionString Property.
		/// 
		/// Executes a nonquery command. If parameters are specified they will be added using ?
		/// </summary>
		/// <remarks>This Overload Supports ASP.NET AJAX Web Services.</remarks>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		[WebMethod]
		public virtual int ExecuteNonQuery(string connectionstring, string query, IEnumerable<DataParameter> paramlist)
		{

			int result = 0;
			ConnectionString = connectionstring;
			IDbCommand cmd = GetCommand(query, paramlist);
			Exception exc = null;
			try
			{
				result = cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				exc = e;
			}
			ReleaseCommand(cmd);
			if (exc != null) throw new OperationFailedException("Web Method Execution Failed", exc);
			return result;

		}

		/// <summary>
		///  Executes The Stored Query Using The Specified Command. 
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		public virtual Object ExecuteScalarProcedure(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		///  Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter. The Connection Override Become The 
		/// ConnectionString Property.
		/// </summary>
		/// <remarks>This Overload Supports ASP.NET AJAX Web Services.</remarks>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		[WebMethod]
		public virtual Object ExecuteScalarProcedure(string connectionstring, string query, IEnumerable<IDbDataParameter> paramlist)
		{
			Object value = null;
			ConnectionString = connectionstring;
			IDbCommand cmd = GetCommand(query, paramlist);
			cmd.CommandType = CommandType.StoredProcedure;
			Exception exc = null;
			try
			{
				value = cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				exc = e;
			}
			ReleaseCommand(cmd);
			if (exc != null) throw new OperationFailedException("Web Method Execution Failed", exc);
			return value;
		}

		/// <summary>
		///  Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter. The
		/// first column of the first row is returned.
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		public virtual Object ExecuteScalar(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		///  Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter.The
		/// first column of the first row is returned. The Connection Override Become The 
		/// ConnectionString Property.
		/// </summary>
		/// <remarks>This Overload Supports ASP.NET AJAX Web Services.</remarks>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters (optional).</param>
		/// <returns></returns>
		[WebMethod]
		public virtual Object ExecuteScalar(string connectionstring, string query, IEnumerable<DataParameter> paramlist)
		{
			Object value = null;
			ConnectionString = connectionstring;
			IDbCommand cmd = GetCommand(query, paramlist);
			Exception exc = null;
			try
			{
				value = cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				exc = e;
			}
			ReleaseCommand(cmd);
			if (exc != null) throw new OperationFailedException("Web Method Execution Failed", exc);
			return value;
		}

		/// <summary>
		/// Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter (optional).
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual DataSet ExecuteDataSet(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command as a stored procedure. 
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual DataSet ExecuteDataSetProcedure(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter (optional).
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
        public virtual DataSet ExecuteDataSet(IDbCommand query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Operation is Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter (optional).
		/// The Connection Override Become The 
		/// ConnectionString Property.
		/// </summary>
		/// <remarks>This Overload Supports ASP.NET AJAX Web Services.</remarks>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		[WebMethod]
		public virtual DataSet ExecuteDataSet(string connectionstring, string query, IEnumerable<DataParameter> paramlist)
		{
			DataSet ds = null;
			ConnectionString = connectionstring;
			IDbCommand cmd = GetCommand(query, paramlist);
			Exception exc = null;
			try
			{
				ds = GetDataSet(cmd);
			}
			catch (Exception e)
			{
				exc = e;
			}
			ReleaseCommand(cmd);
			if (exc != null) throw new OperationFailedException("Web Method Execution Failed", exc);
			return ds;
		}

		/// <summary>
		/// Executes The Query Using The Specified Command. 
		/// a preparedstatement style command. ? Represents A Parameter (optional).
		/// 
		/// The Connection Override Become The ConnectionString Property.
		/// </summary>
		/// <remarks>This Overload Supports ASP.NET AJAX Web Services.</remarks>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		[WebMethod]
		public virtual DataSet ExecuteDataSetProcedure(string connectionstring, string query, IEnumerable<DataParameter> paramlist)
		{
			DataSet ds = null;
			ConnectionString = connectionstring;
			IDbCommand cmd = GetCommand(query, paramlist);
			cmd.CommandType = CommandType.StoredProcedure;
			Exception exc = null;
			try
			{
				ds = GetDataSet(cmd);
			}
			catch (Exception e)
			{
				exc = e;
			}
			ReleaseCommand(cmd);
			if (exc != null) throw new OperationFailedException("Web Method Execution Failed", exc);
			return ds;
		}


		/// <summary>
		/// Executes The Query Using The Specified Command. The command should be
		/// a preparedstatement style command. ? Represents A Parameter (optional).
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command as a Stored Procedure. 
		/// Parameters are associated by position not name.
		/// 
		/// Executes the Query on The System.Data.SqlConnection. Returns The SelectCommand Called By ExecuteReader
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query, IDbDataParameter parameter)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter.
		/// 
		/// Executes the Query on The System.Data.SqlConnection. Returns The SelectCommand Called By ExecuteReader
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}

        /// <summary>
        /// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter.
        /// </summary>
        /// <param name="cmd">The cmd.</param>
        /// <param name="paramlist">The paramlist.</param>
        /// <returns></returns>
        public virtual IDataReader ExecuteReader(IDbCommand cmd, IEnumerable<IDbDataParameter> paramlist)
        {
            throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
        }

        /// <summary>
        /// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter.
        /// </summary>
        /// <param name="cmd">The cmd.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public virtual IDataReader ExecuteReader(IDbCommand cmd, IDbDataParameter parameter)
        {
            throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
        }

        /// <summary>
        /// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter.
        /// </summary>
        /// <param name="cmd">The cmd.</param>
        /// <returns></returns>
        public virtual IDataReader ExecuteReader(IDbCommand cmd)
        {
            throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
        }

        /// <summary>
		/// Executes The Query Using The Specified Command.The command should be
		/// a preparedstatement style command. ? Represents A Parameter. Connection
		/// state is controled based on CommandBehavior.
		/// 
		/// 
		/// Executes the Query on The System.Data.SqlConnection. Returns The SelectCommand Called By ExecuteReader
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="behavior">The behavior.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist, CommandBehavior behavior)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter. Connection
		/// state is controled based on CommandBehavior.
		/// 
		/// Executes the Query on The System.Data.SqlConnection. Returns The SelectCommand Called By ExecuteReader
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="behavior">The behavior.</param>
		/// <param name="paramlist">Parameters.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query, IDbDataParameter parameter, CommandBehavior behavior)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}

		/// <summary>
		/// Executes The Query Using The Specified Command.The command should be a
		/// a preparedstatement style command. ? Represents A Parameter. Connection
		/// state is controled based on CommandBehavior.
		/// 
		/// Executes the Query on The System.Data.SqlConnection. Returns The SelectCommand Called By ExecuteReader
		/// </summary>
		/// <param name="cmd">The  command.</param>
		/// <param name="behavior">The behavior.</param>
		/// <returns></returns>
		public virtual IDataReader ExecuteReader(string query, CommandBehavior behavior)
		{
			throw new NotSupportedException("Data Readers Are Not Supported By A Non Local Factory");
		}
		#endregion

		#endregion
		#region Parameters

		/// <summary>
		/// Gets the DataParameter format of the Data Parameters
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public virtual List<DataParameter> GetDataParameters(IEnumerable<IDbDataParameter> param)
		{
			List<DataParameter> list = new List<DataParameter>();
			foreach (IDataParameter idp in param)
			{
				list.Add(DataParameter.ReadIDataParameter(idp));
			}
			return list;
		}

		/// <summary>
		/// Gets the IDataParameter list from the DataParameter list.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <returns></returns>
		public virtual List<IDataParameter> GetDataParameters(IEnumerable<DataParameter> param)
		{
			List<IDataParameter> list = new List<IDataParameter>();
			foreach (DataParameter dp in param)
			{
				list.Add(dp.AsIDataParameter(this));
			}
			return list;
		}

		/// <summary>
		/// Prepares the parameters by setting their parameter name according to the current database.
		/// Adds them to the command for each item in the param list. PARAM# is the name for each 
		/// a zero based index is used to create the parameter number.
		/// </summary>
		/// <param name="cmd">The CMD.</param>
		/// <param name="param">The param.</param>
		protected virtual void PrepareParameters(IDbCommand cmd, IEnumerable<DataParameter> param)
		{
			foreach (DataParameter data in param)
			{
				cmd.Parameters.Add(data.AsIDataParameter(this));
			}
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// This Method Disposes Of The Connection Immediately.
		/// 
		/// Note that the disposing argument has no affect on the behavior of the method.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> releases both managed and unmanaged resources; <c>false</c> releases only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
            lock (this)
            {
                 try
                {
                    LogMessage("Dispose Started");
                    if (this.Transaction != null)
                    {
                        this.Transaction.Dispose();
                        this.Transaction = null;
                    }
                    if (this.Connection != null)
                    {
                        if (this.Connection.State == ConnectionState.Open)
                        {
                            try
                            {
                                this.Connection.Close();
                            }
                            catch
                            {
                                //consume, something that we can totally live with.
                            }
                        }
                        Connection.Dispose();
                        Connection = null;

                    }
                    LogMessage("Transaction Disposed.");
                    LogMessage("Connection Disposed.");
                    LogMessage("Dispose Completed");

                    if (this.Logger != null)
                    {
                        this.Logger.Stream.Flush();
                        this.Logger.Stream.Close();
                        this.Logger = null;
                    }
                }
                catch (Exception)
                {
                    throw; 
                }
            }          
		}


		/// <summary>
		/// Gets or sets the logger. Assign a logger to receive log information. The Factory Will Attempt To Write
		/// log information at critical points. Assigning a logger also ensures the Dispose Method logs the statements
		/// correctly and closes the log stream.
		/// </summary>
		/// <value>The logger.</value>
		public Logger Logger
		{
			get { return p_logger; }
			set { p_logger = value; }
		}
        private Logger p_logger = null;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// This Method Disposes Of The Connection Immediately.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SqlFactoryBaseStateless"/> class.
        /// </summary>
        ~SqlFactoryBaseStateless()
        {
            Dispose(false);
        }
    


		#endregion

    }
}

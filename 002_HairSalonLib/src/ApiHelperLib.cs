/*
 * Defines the serializable request and response shapes for dashboard queries over users, offer
 * points and redemptions, plus a combined data export, all nested inside ApiHelperLib. Each
 * request carries a company ID, optional lists of store, user and item IDs as strings, and an
 * environment name. Each response wraps one or more lists of flat records. The record types have
 * mapping constructors that turn one PersistentLib row object into one record, copying only the
 * values that are present. The export response reuses the same three record types in a single
 * object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PersistentLib;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace HairSalonLib
{
    #region helper class for API calls
    public class ApiHelperLib
    {
        /// <summary>
        /// Holds no state of its own; the class only contains the nested contract types, which are
        /// reached as ApiHelperLib.GetDashboardUsersRequest and so on.
        /// </summary>
        public ApiHelperLib()
        {
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        ///  Users 
        [DataContract]
        public class GetDashboardUsersRequest
        {
            /// <summary>
            /// All IDs are plain strings here, and nothing in this type checks that they are valid
            /// GUIDs.
            /// </summary>
            [DataMember]
            public string CompanyID { get; set; }
            /// <summary>
            /// StoreIDs and UserIDs have no initializer, so they stay null unless the sender
            /// supplies them.
            /// </summary>
            [DataMember]
            public List<string> StoreIDs { get; set; }
            [DataMember]
            public List<string> UserIDs { get; set; }
            /// <summary>
            /// Environment is carried as free text; no value is checked or restricted in this type.
            /// </summary>
            [DataMember]
            public string Environment { get; set; }
        }

        [DataContract]
        public class GetDashboardUsersResponse
        {
            /// <summary>
            /// Users starts as an empty list, so code building the response can call Add without a
            /// null check.
            /// </summary>
            public GetDashboardUsersResponse()
            {
                Users = new List<HsDashboardUser>();
            }
            [DataMember]
            public List<HsDashboardUser> Users { get; set; }
        }

        [DataContract]
        public class HsDashboardUser
        {
            public HsDashboardUser()
            {
            }
            /// <summary>
            /// Copies each HsUser_Ex value only when it is present. An absent nullable leaves the
            /// property at its default: a missing _ID gives Guid.Empty, a missing _RegTimestamp
            /// gives DateTime.MinValue, and a missing _TermsAccepted gives false. For example, a
            /// user with _ID set and _RegTimestamp null yields that Guid as ID and
            /// DateTime.MinValue as RegTimestamp.
            /// </summary>
            public HsDashboardUser(HsUser_Ex user)
            {
                if (user._ID.HasValue)
                    ID = user._ID.Value;
                if (user._Mobile != null)
                    Mobile = user._Mobile;
                if (user._CompanyID.HasValue)
                    CompanyID = user._CompanyID.Value;
                if (user._BranchID.HasValue)
                    BranchID = user._BranchID.Value;
                if (user._RegTimestamp.HasValue)
                    RegTimestamp = user._RegTimestamp.Value;
                if (user._TermsAccepted.HasValue)
                    TermsAccepted = user._TermsAccepted.Value;
                // The source field _StoreName lands in BranchName; this record has no StoreName
                // property.
                if (user._StoreName != null)
                    BranchName = user._StoreName;
                // Points are the only field with an explicit fallback: null becomes 0, the same
                // value an untouched Int32 would hold.
                if (user._ValidUserPoints.HasValue)
                    ValidUserPoints = user._ValidUserPoints.Value;
                else
                    ValidUserPoints = 0;
            }
            [DataMember]
            public Guid ID { get; set; }
            [DataMember]
            public string Mobile { get; set; }
            [DataMember]
            public Guid CompanyID { get; set; }
            [DataMember]
            public Guid BranchID { get; set; }
            [DataMember]
            public DateTime RegTimestamp { get; set; }
            [DataMember]
            public bool TermsAccepted { get; set; }
            [DataMember]
            public string BranchName { get; set; }
            [DataMember]
            public Int32 ValidUserPoints { get; set; }
            /// <summary>
            /// Kept out of serialized output and not set by the mapping constructor, so it stays
            /// null until assigned.
            /// </summary>
            [IgnoreDataMember]
            public string TermsAcceptedText { get; set; }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// Offers 
        [DataContract]
        public class GetDashboardOffersRequest
        {
            /// <summary>
            /// Same filter shape as the users request, plus OfferIDs; every list starts null.
            /// </summary>
            [DataMember]
            public string CompanyID { get; set; }
            [DataMember]
            public List<string> StoreIDs { get; set; }
            [DataMember]
            public List<string> UserIDs { get; set; }
            [DataMember]
            public List<string> OfferIDs { get; set; }
            [DataMember]
            public string Environment { get; set; }
        }

        [DataContract]
        public class GetDashboardOffersResponse
        {
            /// <summary>
            /// Offers starts empty, so the response never holds a null list when built in code.
            /// </summary>
            public GetDashboardOffersResponse()
            {
                Offers = new List<HsDashboardOffer>();
            }
            [DataMember]
            public List<HsDashboardOffer> Offers { get; set; }
        }
        [DataContract]
        public class HsDashboardOffer
        {
            public HsDashboardOffer()
            {
            }
            /// <summary>
            /// Maps one HsUserPoints_Ex row using the same present-only rule, so a missing _Points
            /// gives 0 and a missing _ValidUntil gives DateTime.MinValue. The row's own _ID goes to
            /// HsUserPointsID, while OfferID comes from _HsOfferID.
            /// </summary>
            public HsDashboardOffer(HsUserPoints_Ex up)
            {
                if (up._BranchID.HasValue)
                    BranchID = up._BranchID.Value;
                if (up._HsUserID.HasValue)
                    UserID = up._HsUserID.Value;
                if (up._HsOfferID.HasValue)
                    OfferID = up._HsOfferID.Value;
                if (up._StoreName != null)
                    StoreName = up._StoreName;
                if (up._UserMobile != null)
                    UserMobile = up._UserMobile;
                if (up._OfferName != null)
                    OfferName = up._OfferName;
                if (up._Points.HasValue)
                    Points = up._Points.Value;
                if (up._Timestamp.HasValue)
                    Timestamp = up._Timestamp.Value;
                if (up._ValidUntil.HasValue)
                    ValidUntil = up._ValidUntil.Value;
                // _HsOfferHasProducts is read off the points row; a null leaves HasProducts false.
                if (up._HsOfferHasProducts.HasValue)
                    HasProducts = up._HsOfferHasProducts.Value;
                if (up._ID.HasValue)
                    HsUserPointsID = up._ID.Value;
            }
            [DataMember]
            public Guid BranchID { get; set; }
            [DataMember]
            public Guid UserID { get; set; }
            [DataMember]
            public Guid OfferID { get; set; }
            [DataMember]
            public string StoreName { get; set; }
            [DataMember]
            public string UserMobile { get; set; }
            [DataMember]
            public string OfferName { get; set; }
            [DataMember]
            public Int32 Points { get; set; }

            [DataMember]
            public DateTime Timestamp { get; set; }
            [DataMember]
            public DateTime ValidUntil { get; set; }
            [DataMember]
            public bool HasProducts { get; set; }
            [DataMember]
            public Guid HsUserPointsID { get; set; }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /// Redemptions 
        [DataContract]
        public class GetDashboardRedemptionsRequest
        {
            /// <summary>
            /// Same filter shape as the other requests, with RewardIDs as the item filter.
            /// </summary>
            [DataMember]
            public string CompanyID { get; set; }
            [DataMember]
            public List<string> StoreIDs { get; set; }
            [DataMember]
            public List<string> UserIDs { get; set; }
            [DataMember]
            public List<string> RewardIDs { get; set; }
            [DataMember]
            public string Environment { get; set; }
        }

        [DataContract]
        public class GetDashboardRedemptionsResponse
        {
            /// <summary>
            /// Redemptions starts empty, so an empty result is an empty list rather than null.
            /// </summary>
            public GetDashboardRedemptionsResponse()
            {
                Redemptions = new List<HsDashboardRedemption>();
            }
            [DataMember]
            public List<HsDashboardRedemption> Redemptions { get; set; }
        }

        [DataContract]
        public class HsDashboardRedemption
        {
            public HsDashboardRedemption()
            {
            }
            /// <summary>
            /// Maps one HsRedemption_Ex row using the same present-only rule. Unlike the offer
            /// record, it keeps no row ID of its own, only the branch, user and reward IDs.
            /// </summary>
            public HsDashboardRedemption(HsRedemption_Ex red)
            {
                if (red._BranchID.HasValue)
                    BranchID = red._BranchID.Value;
                if (red._HsUserID.HasValue)
                    UserID = red._HsUserID.Value;
                if (red._HsRewardID.HasValue)
                    HsRewardID = red._HsRewardID.Value;
                if (red._StoreName != null)
                    StoreName = red._StoreName;
                if (red._UserMobile != null)
                    UserMobile = red._UserMobile;
                if (red._RewardName != null)
                    RewardName = red._RewardName;
                if (red._Points.HasValue)
                    Points = red._Points.Value;
                if (red._Timestamp.HasValue)
                    Timestamp = red._Timestamp.Value;
            }
            [DataMember]
            public Guid BranchID { get; set; }
            [DataMember]
            public Guid UserID { get; set; }
            [DataMember]
            public Guid HsRewardID { get; set; }
            [DataMember]
            public string StoreName { get; set; }
            [DataMember]
            public string UserMobile { get; set; }
            [DataMember]
            public string RewardName { get; set; }
            [DataMember]
            public Int32 Points { get; set; }
            [DataMember]
            public DateTime Timestamp { get; set; }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        ///  Data export 
        [DataContract]
        public class ExportDataRequest
        {
            /// <summary>
            /// CompanyID scopes the export. From and To are nullable, so either bound can be
            /// omitted.
            /// </summary>
            [DataMember]
            public string CompanyID { get; set; }
            [DataMember]
            public DateTime? From { get; set; }
            [DataMember]
            public DateTime? To { get; set; }
            [DataMember]
            public string Environment { get; set; }
        }

        [DataContract]
        public class ExportDataResponse
        {
            /// <summary>
            /// All three lists start empty, so an export with no rows still carries three empty
            /// lists rather than nulls.
            /// </summary>
            public ExportDataResponse()
            {
                Users = new List<HsDashboardUser>();
                Offers = new List<HsDashboardOffer>();
                Redemptions = new List<HsDashboardRedemption>();
            }
            [DataMember]
            public List<HsDashboardUser> Users { get; set; }
            [DataMember]
            public List<HsDashboardOffer> Offers { get; set; }
            [DataMember]
            public List<HsDashboardRedemption> Redemptions { get; set; }
        }
    }
    #endregion
}

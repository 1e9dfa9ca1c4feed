/*
 * Maps data rows from booking queries into reservation types, resources, session types,
 * reservations and reservation holders, and turns a reservation with its guests into billing
 * lines. Each DataRow constructor reads named columns, so a row lacking any of them throws;
 * database nulls become empty strings before conversion. MFBookingReservation.Export writes one
 * line for the booker and one per entry in Guests, and only the "JCM" format emits anything.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Web.Script.Serialization;

using MFUtility.Utility.StringExtensions;

namespace MFIntegrationEntity.Event
{
    public class MFBookingReservationType
    {
        /// <summary>
        /// Only this constructor creates the Resources and SessionTypes lists; the DataRow
        /// constructor leaves them null.
        /// </summary>
        public MFBookingReservationType()
        {
            Resources = new List<MFBookingResource>();
            SessionTypes = new List<MFBookingSessionType>();
        }

        public MFBookingReservationType(DataRow dr)
        {
            // ID and ReservationTypeID come from the same column, so they are equal after this
            // constructor.
            ID = dr["ReservationTypeID"].ToString().ToInt();
            ReservationTypeID = dr["ReservationTypeID"].ToString().ToInt();
            Name = dr["Name"].ToString();
            Category = dr["Category"].ToString();
            SessionTypesLabel = dr["SessionTypesLabel"].ToString();
            SecondaryResourcesLabel = dr["SecondaryResourcesLabel"].ToString();
            CheckInMode = dr["CheckInMode"].ToString().ToInt();
        }


        public string Name { get; set; }
        public int ReservationTypeID { get; set; }
        public string Category { get; set; }
        public string SessionTypesLabel { get; set; }
        public string SecondaryResourcesLabel { get; set; }
        public int CheckInMode { get; set; }


        public int ID { get; set; }
        public List<MFBookingResource> Resources { get; set; }
        public List<MFBookingSessionType> SessionTypes { get; set; }
    }




    public class MFBookingResource
    {
        public MFBookingResource()
        {
        }

        public MFBookingResource(DataRow dr)
        {
            ID = dr["ResourceID"].ToString().ToInt();
            Name = dr["Name"].ToString();
            Sequence = dr["Sequence"].ToString().ToInt();
            ReservationTypeID = dr["ReservationTypeID"].ToString().ToInt();
        }

        public int ID { get; set; }
        public int ReservationTypeID { get; set; }
        public string Name { get; set; }
        public int Sequence { get; set; }
    }

    public class MFBookingSessionType
    {
        public MFBookingSessionType()
        {
        }

        public MFBookingSessionType(DataRow dr)
        {
            ID = dr["SessionTypeID"].ToString().ToInt();
            Name = dr["Name"].ToString();
            ReservationTypeID = dr["ReservationTypeID"].ToString().ToInt();
        }

        public int ID { get; set; }
        public int ReservationTypeID { get; set; }
        public string Name { get; set; }
    }
   
    /// <summary>
    /// One reservation row with its booker, resource, session and status timestamps, plus the
    /// guests to bill with it.
    /// </summary>
    public class MFBookingReservation
    {
        public MFBookingReservation()
        {
        }

        /// <summary>
        /// SubResourceId, SecondaryResourceIds and BookingMemberId are not read from the row and
        /// stay null, null and 0.
        /// </summary>
        public MFBookingReservation(DataRow dr)
        {
            ReservationId = dr["ReservationId"].ToString();
            ReservationGroupId = dr["ReservationGroupId"].ToString().ToInt();
            ResourceId = dr["ResourceId"].ToString().ToInt();            
            FirstName = dr["User_FirstName"].ToString();
            LastName = dr["User_LastName"].ToString();
            Title = dr["User_Title"].ToString();
            Suffix = dr["User_Suffix"].ToString();
          
            ResourceName = dr["ResourceName"].ToString();
            ReservationTypeId = dr["ReservationTypeID"].ToString().ToInt();
            ReservationTypeName = dr["ReservationTypeName"].ToString();
            SessionTypeName = dr["SessionTypeName"].ToString();
            SessionTypeId = dr["SessionTypeID"].ToString().ToInt();
            SubResourceName = dr["SubResourceName"].ToString();
                        
            // Date columns are kept as the text ToString gives, which for a DateTime column
            // follows the current culture; a database null gives an empty string.
            BookingDate = dr["BookingDate"].ToString();
            ReservationStartDate = dr["StartDateTime"].ToString();
            ReservationEndDate = dr["EndDateTime"].ToString();
            CheckedInDateTime = dr["CheckedInDateTime"].ToString();
            CheckedOutDateTime = dr["CheckedOutDateTime"].ToString();
            NoShowDateTime = dr["NoShowDateTime"].ToString();
            CancelledDateTime = dr["CancelledDateTime"].ToString();
            BillingApprovedDateTime = dr["BillingApprovedDateTime"].ToString();
            MemberNumber = dr["User_ClubMemNum"].ToString();
            // Gives the minutes from start to end: 10:00 to 11:30 gives 90, and an end before the
            // start gives a negative value.
            DurationInMin = dr["EndDateTime"].ToString().ToDate().Subtract(dr["StartDateTime"].ToString().ToDate()).TotalMinutes;
            ReservationGroupId = dr["ReservationGroupId"].ToString().ToInt();
            // Guests starts empty here; Export reads whatever entries are added later.
            Guests = new List<MFBookingReservationHolderInfo>();
        }

        public string ReservationId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Suffix { get; set; }
        public string MemberNumber { get; set; }
        public int ReservationGroupId { get; set; }
        public string BookingDate { get; set; }
        public string ReservationStartDate { get; set; }
        public string ReservationEndDate { get; set; }
        public double DurationInMin { get; set; }
        public string ReservationTypeName { get; set; }
        public int ReservationTypeId { get; set; }
        public int ResourceId { get; set; }
        public Nullable<int> SubResourceId { get; set; }
        public string ResourceName { get; set; }
        public string SubResourceName { get; set; }
        public int SessionTypeId { get; set; }
        public string SessionTypeName { get; set; }
        public List<int> SecondaryResourceIds { get; set; }
        public int BookingMemberId { get; set; }
        public string CheckedInDateTime { get; set; }
        public string CheckedOutDateTime { get; set; }
        public string NoShowDateTime { get; set; }
        public string CancelledDateTime { get; set; }
        public string BillingApprovedDateTime { get; set; }

        public List<MFBookingReservationHolderInfo> Guests { get; set; }

        /// <summary>
        /// fileType is compared upper-cased, so "jcm" works too; a null fileType throws, and any
        /// other type yields an empty string.
        /// </summary>
        public string Export(string fileType)
        {
            StringBuilder sb = new StringBuilder();
            // The billing code goes into each line as this literal token.
            string billingCode = "[BILLINGCODE]";

            switch (fileType.ToUpper())
            {
                case "JCM": // JCM file format
                    // Booker line: member 1234 gives "1234,[BILLINGCODE],1,0", and a missing
                    // member number leaves the first field empty.
                    sb.AppendLine(string.Format("{0},{1},{2},{3}",
                              !string.IsNullOrEmpty(MemberNumber) ? MemberNumber : "",
                              billingCode, 1, 0)); // Member Number                    
                    break;
            }
                        

            // Null or empty Guests yields just the booker line.
            if (Guests != null && Guests.Count > 0)
            {
                foreach (MFBookingReservationHolderInfo guest in Guests)
                {
                    // Reset for each guest so the guest token chosen for one guest does not carry
                    // over to the next.
                    billingCode = "[BILLINGCODE]";//replace default billing code;
                    
                    // GuestType must not be null here. Types starting with G or g get the guest
                    // token; the holder constructor sets "G" for holders without a member number
                    // and "M" otherwise.
                    if (guest.GuestType.ToUpper().StartsWith("G"))
                    {
                        billingCode = "[GUEST-BILLINGCODE]";
                    }

                    switch (fileType.ToUpper())
                    {
                        case "JCM": // JCM file format                        
                                // A guest lacking a member number is billed under the booker's:
                                // booker 1234 with a nonmember guest gives
                                // "1234,[GUEST-BILLINGCODE],1,0". The Billed flag is not
                                // consulted.
                                sb.AppendLine(string.Format("{0},{1},{2},{3}", 
                                              !string.IsNullOrEmpty(guest.MemberNumber) ? guest.MemberNumber : MemberNumber,
                                              billingCode, 1, 0)); // Member Number
                            break;
                    }
                }
            }
            // AppendLine ends every line, including the last, with Environment.NewLine.
            return sb.ToString();
        }
    }

    public class MFBookingReservationHolderInfo
    {
        public MFBookingReservationHolderInfo()
        {
        }

        /// <summary>
        /// Builds one reservation holder; a non-empty MemNum marks the holder as a member, and an
        /// empty or database-null one marks a guest.
        /// </summary>
        public MFBookingReservationHolderInfo(DataRow dr)
        {
            ReservationId = dr["ReservationId"].ToString();
            FirstName = dr["FirstName"].ToString();
            LastName = dr["LastName"].ToString();
            ReservationHolderId = dr["ReservationHolderId"].ToString();
            string memNum = dr["MemNum"].ToString();
            GuestType = "G";
            if (!string.IsNullOrEmpty(memNum))
            {
                GuestType = "M";
            }
            MemberNumber = dr["MemNum"].ToString();

            string billedDateTime = dr["BilledDateTime"].ToString();
            // Billed becomes true only when ToDate of the text yields a date later than
            // DateTime.MinValue; otherwise it stays false.
            if (billedDateTime.ToDate() > DateTime.MinValue)
            {
                Billed = true;
            }
        }

        public string ReservationId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string GuestType { get; set; }
        public string MemberNumber { get; set; }
        public string ReservationHolderId { get; set; }
        public bool Billed { get; set; }
    }
}

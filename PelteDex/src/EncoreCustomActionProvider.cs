using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using MFIntegrationEntity.Roster.MetaData;

namespace PelteDex
{
    /// <summary>
    /// Reads and creates member addresses and e-mail addresses and loads address types from the
    /// Encore club database, named by the EncoreDatabase connection string. Each call appends its
    /// progress to Messages and its failures to Errors, and writes them to the custom actions log
    /// under the log path.
    /// </summary>
    public class EncoreCustomActionProvider
    {
        private const string CONNECTION_STRING_NAME = "EncoreDatabase";
        private string _logFilePath;

        public EncoreCustomActionProvider(string logFilePath)
        {
            _logFilePath = logFilePath;
        }

        /// <summary>
        /// The address types of the company. Returns an empty list if the database is unknown or
        /// the query fails.
        /// </summary>
        public List<AddressType> LoadAddressTypes(string companyCode)
        {
            var addresses = new List<AddressType>();
            var tbl = Query(@"SELECT at.ID, at.Description FROM AddressType at
                                INNER JOIN Company c on c.ID = at.CompanyID
                                WHERE c.CompanyCode = @companyCode",
                            "Error getting Address Types", companyCode, null, null);
            if (tbl != null)
            {
                foreach (DataRow row in tbl.Rows)
                {
                    LogOutput("Adding Address Type: " + row["Description"].ToString() + " " + row["ID"].ToString());
                    addresses.Add(new AddressType(row["ID"].ToString(), row["Description"].ToString(), row["Description"].ToString()));
                }
            }
            return addresses;
        }

        /// <summary>
        /// Finds the member's address of the given address type, or creates one. On return, id
        /// holds the found or new address ID, or an empty string if it could not be set.
        /// </summary>
        public bool CheckMemberAddress(string companyCode, string memberNumber, string addressTypeID, ref string id)
        {
            return CheckMemberRecord("MemberAddress", companyCode, memberNumber, addressTypeID, ref id);
        }

        /// <summary>
        /// As CheckMemberAddress, for the member's e-mail address of the given address type.
        /// </summary>
        public bool CheckMemberEmailAddress(string companyCode, string memberNumber, string addressTypeID, ref string id)
        {
            return CheckMemberRecord("MemberEmailAddress", companyCode, memberNumber, addressTypeID, ref id);
        }

        /// <summary>
        /// Gives every member e-mail address of the company an address of the same address type,
        /// so that updates of either kind find an address ID.
        /// </summary>
        public bool AddAddressesForMembersWithEmailAddresses(string companyCode)
        {
            var tbl = Query(@"INSERT INTO MemberAddress (MemberID, AddressTypeID)
                                OUTPUT INSERTED.ID
                                SELECT e.MemberID, e.AddressTypeID FROM MemberEmailAddress e
                                INNER JOIN Member m on m.ID = e.MemberID
                                INNER JOIN Company c on c.ID = m.CompanyID
                                WHERE c.CompanyCode = @companyCode
                                AND NOT EXISTS (SELECT 1 FROM MemberAddress a WHERE a.MemberID = e.MemberID and a.AddressTypeID = e.AddressTypeID)",
                            "Error adding Addresses for Members with Email Addresses", companyCode, null, null);
            if (tbl == null)
            {
                return false;
            }
            LogOutput("Added " + tbl.Rows.Count.ToString() + " Addresses for Members with Email Addresses");
            return true;
        }

        private bool CheckMemberRecord(string table, string companyCode, string memberNumber, string addressTypeID, ref string id)
        {
            id = "";
            string member = @" FROM Member m INNER JOIN Company c on c.ID = m.CompanyID
                                WHERE c.CompanyCode = @companyCode and m.MemberCode = @memberNumber";
            var tbl = Query("SELECT r.ID FROM " + table + " r INNER JOIN Member m on m.ID = r.MemberID INNER JOIN Company c on c.ID = m.CompanyID" +
                            " WHERE c.CompanyCode = @companyCode and m.MemberCode = @memberNumber and r.AddressTypeID = @addressTypeID",
                            "Error getting " + table, companyCode, memberNumber, addressTypeID);
            // Add Record if not found
            if (tbl != null && tbl.Rows.Count == 0)
            {
                tbl = Query("INSERT INTO " + table + " (MemberID, AddressTypeID) OUTPUT INSERTED.ID SELECT m.ID, @addressTypeID" + member,
                            "Error adding " + table + " Record", companyCode, memberNumber, addressTypeID);
            }
            if (tbl != null && tbl.Rows.Count > 0)
            {
                id = tbl.Rows[0]["ID"].ToString();
            }
            return !string.IsNullOrEmpty(id);
        }

        /// <summary>
        /// Runs the SQL with its values as parameters. Returns null, after logging, when there is
        /// no database or the SQL fails.
        /// </summary>
        private DataTable Query(string sql, string error, string companyCode, string memberNumber, string addressTypeID)
        {
            var setting = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME];
            if (setting == null || string.IsNullOrEmpty(setting.ConnectionString))
            {
                LogOutput("Unable to get Database Info");
                return null;
            }

            using (var conn = new SqlConnection(setting.ConnectionString))
            {
                var cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@companyCode", companyCode ?? "");
                cmd.Parameters.AddWithValue("@memberNumber", memberNumber ?? "");
                cmd.Parameters.AddWithValue("@addressTypeID", addressTypeID ?? "");
                try
                {
                    conn.Open();
                    var tbl = new DataTable();
                    tbl.Load(cmd.ExecuteReader());
                    return tbl;
                }
                catch (Exception ex)
                {
                    LogOutput(error, true);
                    LogOutput(ex.Message, true);
                    LogOutput(sql, true);
                    return null;
                }
            }
        }

        #region *** Show Outputs ***
        /// <summary>
        /// Every logged line, including errors.
        /// </summary>
        private List<string> _messages = new List<string>();
        public List<string> Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }

        /// <summary>
        /// Only lines logged with isError set; these also appear in Messages.
        /// </summary>
        private List<string> _errors = new List<string>();
        public List<string> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public void LogOutput(string text, bool isError = false)
        {
            if (isError)
            {
                this.Errors.Add(text);
            }
            this.Messages.Add(text);
            File.AppendAllText(_logFilePath + "EncoreCustomActions.log", DateTime.Now.ToString() + "\t" + text + Environment.NewLine);
        }
        #endregion
    }
}

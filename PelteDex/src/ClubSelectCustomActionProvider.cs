/*
 * Reads and writes a SQL Server accounting database. The server name comes from a DBServer.ini
 * file searched on drives C, D, E and F, and the catalog name is fixed. Each public loader repeats
 * the same steps: find the server, build an sa connection string with no connect timeout, run one
 * query, and turn the rows into entity objects. CheckMemberAddress looks up a member's address key
 * by description and inserts a new address and member link when none exists. Progress and failures
 * go through LogOutput, so Messages and Errors collect the history of every call made on one
 * instance.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Collections.Generic;
using MFUtility.Utility;
using MFIntegrationEntity;
using MFIntegrationEntity.Roster;
using MFIntegrationEntity.Roster.MetaData;
using PelteDex;
using System.IO;
using MFUtility.Utility.StringExtensions;

namespace PelteDex
{
    /// <summary>
    /// An instance holds only the connection password and the two log lists, so a reused instance
    /// keeps adding to the same lists across calls.
    /// </summary>
    public class ClubSelectCustomActionProvider
    {
        /// <summary>
        /// Used as the sa password in each connection string built below.
        /// </summary>
        private string _password = "<db-password>";
        

        /// <summary>
        /// Returns true with newAddressGuid set to an existing or newly inserted AddressKey. It
        /// returns false with newAddressGuid empty when the server name is missing, when the lookup
        /// query throws, or when the inserts do not both complete. The member number is split into
        /// an account number and a dependent number, and dependent 0 matches members whose
        /// DependentNumber is null.
        /// </summary>
        public bool CheckMemberAddress(
            string companyCode, 
            string memberNumber, 
            string addressType, 
            ref string newAddressGuid) 
        {
            // Cleared first so every path that finds or creates no key leaves the ref value empty.
            newAddressGuid = "";
            // Define Connection String
            string strServerName = GetDatabaseServerName();
            string strDatabaseName = GetDatabaseName();
            // Despite its name, isError ends up true only when the select ran and returned no
            // rows. It is set false before the query, true once rows load, and false again when a
            // key is found, so a failed query never leads to an insert.
            bool isError = true;

            // An empty server name means no DBServer.ini was found; this is logged as a plain
            // message, not an error.
            if (string.IsNullOrEmpty(strServerName))
            {
                LogOutput("Unable to get Database Info", false);
                return false;
            }

            // Build Connection String
            var connection = new SqlConnectionStringBuilder();
            connection.DataSource = strServerName;
            connection.InitialCatalog = strDatabaseName;
            connection.IntegratedSecurity = false;
            connection.UserID = "sa";
            connection.Password = _password;
            connection.PersistSecurityInfo = true;
            // A ConnectTimeout of 0 makes SqlClient wait without limit for the connection to open.
            connection.ConnectTimeout = 0;
            string strConn = connection.ToString();

            // Example: "1234-00" becomes member1 "1234" with member2 left at "0", so the account
            // holder is matched. "1234-02" keeps its dash, so member1 becomes "1234" and member2
            // "02", both cut from the original memberNumber.
            string member1 = memberNumber.Replace("-00", "");
            string member2 = "0";
            if (member1.Contains('-'))
            {
                member1 = memberNumber.Substring(0, memberNumber.IndexOf('-'));
                member2 = memberNumber.Substring(memberNumber.IndexOf('-')+1);
            }

            // tbl starts non-null here, unlike in the loaders below, and is set to null only when
            // the query throws.
            DataTable tbl = new DataTable();
            using (SqlConnection conn = new SqlConnection(strConn))
            {
                // SQL Select
                isError = false;
                string sql = 
                    @"SELECT Addresses.AddressKey FROM Company 
                        INNER JOIN ClubMembers cm on cm.ClubKey = Company.ClubKey 
                        INNER JOIN Members m on m.MemberKey = cm.MemberKey 
                        INNER JOIN MemberAddresses ma on ma.MemberKey = m.MemberKey 
                        INNER JOIN Addresses on Addresses.AddressKey = ma.AddressKey 
                        WHERE Company.CompanyNumber= @companyCode and Addresses.AddressDescription = @addressType and cm.ClubAccountNumber = @member1 ";
                
                // Dependent 0 maps to DependentNumber is null; any other value is written into the
                // SQL text through ToIntString.
                if (member2.ToInt() == 0)
                {
                    sql += " AND cm.DependentNumber is null ";
                }
                else
                {
                    sql += " AND cm.DependentNumber = " + member2.ToIntString();
                }

                // The inserts below change only CommandText, so they reuse these parameters on the
                // connection opened for the select.
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@companyCode", companyCode ?? "");
                cmd.Parameters.AddWithValue("@addressType", addressType ?? "");
                cmd.Parameters.AddWithValue("@member1", member1);

                try
                {
                    conn.Open();
                    var dbReader = cmd.ExecuteReader();
                    tbl.Load(dbReader);
                    isError = true;
                }
                catch (Exception ex)
                {
                    LogOutput("Error getting Address Types", true);
                    LogOutput(ex.Message, true);
                    LogOutput(sql, true);
                    tbl = null;
                }

                // When several addresses share the description, only the first row's key is used.
                if (tbl != null && tbl.Rows.Count > 0 )
                {
                    isError = false;
                    newAddressGuid = tbl.Rows[0]["AddressKey"].ToString();
                }

                // Add Record if Address not found
                if (isError)
                {
                    // The key is generated here so the same value goes into both insert statements
                    // and back to the caller.
                    newAddressGuid = Guid.NewGuid().ToString();

                    // Inserts one row per matching member and address type. If no AddressTypes row
                    // has this description, nothing is inserted and the address is not added.
                    string sqlAdd = string.Format(
                        @"insert into Addresses(AddressKey,AddressName,AddressDescription,Addressee,State,Country,AddressTypeKey) 
                    SELECT '{0}','',AddressTypes.Description, m.FirstName + ' ' + m.LastName, '' as State, 'US' as Country, AddressTypes.AddressTypeKey 
                    FROM Company 
                    INNER JOIN ClubMembers cm on cm.ClubKey = Company.ClubKey
                    INNER JOIN Members m on m.MemberKey = cm.MemberKey
                    INNER JOIN AddressTypes on AddressTypes.ClubKey = Company.ClubKey
                    WHERE Company.CompanyNumber = @companyCode and AddressTypes.Description = @addressType 
                    and cm.ClubAccountNumber = @member1 and cm.DependentNumber {1} ",
                        newAddressGuid, member2.ToInt() > 0 ? " = " + member2.ToIntString() : " is null ");

                    // Links the new address to each member row matching the account and dependent,
                    // with IsDefault 0.
                    string sqlAddMember = string.Format(
                        @"insert into MemberAddresses(AddressKey,MemberKey,IsDefault) 
                    SELECT '{0}',m.MemberKey,0
                    FROM Company 
                    INNER JOIN ClubMembers cm on cm.ClubKey = Company.ClubKey
                    INNER JOIN Members m on m.MemberKey = cm.MemberKey
                    WHERE Company.CompanyNumber = @companyCode and cm.ClubAccountNumber = @member1 and cm.DependentNumber {1} ",
                        newAddressGuid, member2.ToInt() > 0 ? " = " + member2.ToIntString() : " is null ");

                    bool addressOkay = false;
                    bool memberOkay = false;

                    try
                    {
                        cmd.CommandText = sqlAdd;
                        // addressOkay needs at least one inserted row, and the member link is
                        // attempted only then.
                        addressOkay = cmd.ExecuteNonQuery() > 0;
                    }
                    catch (Exception ex)
                    {
                        LogOutput("Error adding Addresses Table Record: " + ex.Message, true);
                        LogOutput(sqlAdd, true);
                        LogOutput(sqlAddMember, true);
                    }

                    if (addressOkay)
                    {
                        try
                        {
                            cmd.CommandText = sqlAddMember;
                            // ExecuteScalar only runs the insert; memberOkay records that no
                            // exception was thrown, not how many rows were linked.
                            cmd.ExecuteScalar();
                            memberOkay = true;
                        }
                        catch (Exception ex)
                        {
                            LogOutput("Error adding Member Addresses Table Record: " + ex.Message, true);
                        }
                    }

                    // If either insert did not complete, the key is cleared so the caller gets
                    // false.
                    if (!memberOkay)
                    {
                        LogOutput("Address Update Not Successful", false);
                        newAddressGuid = string.Empty;
                    }

                }
            }

            // True when an existing key was found or both inserts completed.
            return !string.IsNullOrEmpty(newAddressGuid);
            
        }

        #region *** Show Outputs ***
        /// <summary>
        /// Both lists can be replaced through their setters and otherwise grow for the life of the
        /// instance; nothing in this class clears them.
        /// </summary>
        private List<string> _messages = new List<string>();
        public List<string> Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }

        private List<string> _errors = new List<string>();
        public List<string> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        /// <summary>
        /// Error text goes into both lists, so Messages holds the full sequence and Errors holds
        /// only the failures.
        /// </summary>
        public void LogOutput(string text, bool isError = false)
        {
            if (isError)
            {
                this.Errors.Add(text);
            }
            this.Messages.Add(text);
        }
        #endregion

        /// <summary>
        /// Returns distinct AddressTypes rows for any club that has a Company row. The list is
        /// empty when the server is unknown or the query throws, and a row that cannot be converted
        /// is logged and skipped.
        /// </summary>
        public List<AddressType> LoadAddressTypes(string companyCode)
        {
            // Define Connection String
            string strServerName = GetDatabaseServerName();
            if (string.IsNullOrEmpty(strServerName))
            {
                LogOutput("Unable to get Database Info", false);
                return new List<AddressType>();
            }
            string strDatabaseName = GetDatabaseName();
            List<AddressType> addresses = new List<AddressType>();

            // tbl stays null after a failed query, which the row loop below treats the same as no
            // rows.
            DataTable tbl = null;
            // Build Connection String
            var connection = new SqlConnectionStringBuilder();
            connection.DataSource = strServerName;
            connection.InitialCatalog = strDatabaseName;
            connection.IntegratedSecurity = false;
            connection.UserID = "sa";
            connection.Password = _password;
            connection.PersistSecurityInfo = true;
            connection.ConnectTimeout = 0;


            string strConn = connection.ToString();

            using (SqlConnection conn = new SqlConnection(strConn))
            {
                // SQL Select
                string sql = @"SELECT distinct AddressTypes.* FROM AddressTypes INNER JOIN Company on Company.ClubKey = AddressTypes.ClubKey";
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    conn.Open();
                    var dbReader = cmd.ExecuteReader();
                    tbl = new DataTable();
                    tbl.Load(dbReader);
                }
                catch (Exception ex)
                {
                    LogOutput("Error getting Address Types", true);
                    LogOutput(ex.Message, true);
                    LogOutput(cmd.CommandText, true);
                    tbl = null;
                }
            }

            if (tbl != null && tbl.Rows.Count > 0 )
            {
                foreach (DataRow row in tbl.Rows)
                {
                    try
                    {
                        // Each row is logged before it is built, so Messages lists every type
                        // seen, including one whose construction then throws.
                        this.LogOutput("Adding Address Type: " + row["Description"].ToString() + " " + row["AddressTypeKey"].ToString(), false);
                        addresses.Add(new AddressType(row["AddressTypeKey"].ToString(), 
                                                    row["Description"].ToString(),
                                                    row["Description"].ToString()));
                    }
                    catch (Exception ex)
                    {
                        // Per-row failures are logged as plain messages, so they do not appear in
                        // Errors.
                        LogOutput("Error Processing Address Type: " + ex.Message, false);
                    }
                }
            }

            return addresses;
            
        }


        /// <summary>
        /// Tries C, D, E and F in that order and uses the first DBServer.ini that exists; returns
        /// an empty string when none does. For drive D the path is
        /// D:\ClubSelect\WorkStation\AR\DBServer.ini, and each checked path is logged.
        /// </summary>
        public string GetDatabaseServerName()
        {
            string strServerName = "";

            string[] lstDrives = "C,D,E,F".Split(',');
            foreach (string drive in lstDrives)
            {
                string path = string.Format(@"{1}{0}", @":\ClubSelect\WorkStation\AR\DBServer.ini", drive);
                this.LogOutput("Checking: " + path, false);
                if (File.Exists(path))
                {
                    strServerName = System.IO.File.ReadAllText(path);
                    // The whole file is taken as the server name. CRLF and then bare LF are
                    // removed so a trailing line break does not end up in DataSource, but spaces
                    // are kept.
                    strServerName = strServerName.Replace(System.Environment.NewLine, "");
                    strServerName = strServerName.Replace("\n", "");
                    this.LogOutput("Success!", false);
                    break;
                }
            }
            return strServerName;
        }

        /// <summary>
        /// Fixed catalog shared by all three loaders; it is static, so no instance is needed.
        /// </summary>
        public static string GetDatabaseName()
        {
            return "CSG_ACCT1";
        }

        /// <summary>
        /// Reads every CHO_Setup row into a Company, using the Company column for the first two
        /// constructor arguments and CompanyName for the last two. A query failure is logged as an
        /// error and gives an empty list.
        /// </summary>
        public List<Company> LoadCompanyList()
        {
            // Define Connection String
            string strServerName = GetDatabaseServerName();
            string strDatabaseName = GetDatabaseName();
            List<Company> companies = new List<Company>();

            if (string.IsNullOrEmpty(strServerName))
            {
                LogOutput("Unable to get Database Info", false);
                return companies;
            }

            DataTable tbl = null;
            // Build Connection String
            var connection = new SqlConnectionStringBuilder();
            connection.DataSource = strServerName;
            connection.InitialCatalog = strDatabaseName;
            connection.IntegratedSecurity = false;
            connection.UserID = "sa";
            connection.Password = _password;
            connection.PersistSecurityInfo = true;
            connection.ConnectTimeout = 0;

            string strConn = connection.ToString();

            using (SqlConnection conn = new SqlConnection(strConn))
            {
                // SQL Select
                string sql = @"SELECT * FROM CHO_Setup";
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    conn.Open();
                    var dbReader = cmd.ExecuteReader();
                    tbl = new DataTable();
                    tbl.Load(dbReader);
                }
                catch (Exception ex)
                {
                    LogOutput("Error getting Company List", true);
                    LogOutput(ex.Message, true);
                    tbl = null;
                }
            }

            if (tbl != null && tbl.Rows.Count > 0 )
            {
                foreach (DataRow row in tbl.Rows)
                {
                    try
                    {
                        companies.Add(new Company(
                            row["Company"].ToString(), row["Company"].ToString(),
                            row["CompanyName"].ToString(), row["CompanyName"].ToString()));
                    }
                    catch (Exception ex)
                    {
                        LogOutput("Error Processing Company List: " + ex.Message, false);
                    }
                }
            }

            return companies;
            
        }
    }   
}

/*
 * Reads contacts from the default Outlook contacts folder into a DataTable, keeping only those
 * whose categories contain a fixed category name, and converts those rows into service Contact
 * objects, either as a full list for upload or as a single lookup by entry ID. Static fields cache
 * the Outlook application, the MAPI namespace, the contact items and the last table built, so all
 * methods share one state for the add-in. GetOutlookContacts is the source for both conversion
 * methods and rebuilds contactsData on each call. The remaining helpers ensure the category
 * exists, test one category string, check that the SQL Server Compact assembly loads, and check
 * whether a converted contact holds the fields a valid record needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OutlookAddIn3.ServiceReference1;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Data;

namespace OutlookAddIn3.Common
{
    using Contact = OutlookAddIn3.ServiceReference1.Contact;

    public class OutlookManager
    {
        /// <summary>
        /// Holds the table from the latest GetOutlookContacts call; each call replaces it with a
        /// new table rather than adding to the old one.
        /// </summary>
        public static DataTable contactsData = null;
       
        /// <summary>
        /// Created lazily by GetOutlookManagerInstanse and then reused by the other helpers.
        /// </summary>
        public static Outlook.Application app;

        /// <summary>
        /// Cached on the first call to GetOutlookContactItems; later calls return the same
        /// collection object.
        /// </summary>
        public static Outlook.Items contactItems;

        /// <summary>
        /// Cached on the first call to GetNamespaceForMAPI and derived from app.
        /// </summary>
        public static Outlook.NameSpace ns;

        /// <summary>
        /// Gets the outlook manager instanse.
        /// </summary>
        /// <returns></returns>
        public static Outlook.Application GetOutlookManagerInstanse()
        {
            // Lazy creation: the first caller starts or attaches to Outlook, and later callers
            // share that same instance.
            if (app == null)
            {
                app = new Outlook.Application();
            }

            return app;
        }

        /// <summary>
        /// Creates the new categories if not exist.
        /// </summary>
        public static void CreateNewCategoriesIfNotExist()
        {
            // GetOutlookContacts and CheckCategorie_is_Teldatro look for this same literal, so
            // changing it here alone would create a category that the filters ignore.
            string CategoryName = "Teldatro";
            // The loop clears it on a match.
            bool IsCategoryMissing = true;

            // Existing categories are read through the application's session, while the add below
            // goes through the cached MAPI namespace.
            Outlook.Categories categories = GetOutlookManagerInstanse().Session.Categories;

            foreach (Outlook.Category category in categories)
            {
                // Letter case is ignored, as Outlook does for category names.
                if (category.Name.Equals(CategoryName, StringComparison.OrdinalIgnoreCase))
                {
                   IsCategoryMissing  = false;
                   break;
                }
            }

            Outlook.NameSpace ns = GetNamespaceForMAPI();
            // Adds the category only when no existing name matched, so repeated calls create it
            // once; Missing.Value leaves the optional shortcut key unset.
            if (IsCategoryMissing)
            {
                ns.Categories.Add(CategoryName, Outlook.OlCategoryColor.olCategoryColorDarkGreen, System.Reflection.Missing.Value);
            }
        }

        /// <summary>
        /// Gets the namespace for MAPI.
        /// </summary>
        /// <returns></returns>
        public static Outlook.NameSpace GetNamespaceForMAPI()
        {
            if (ns == null)
            {
                // Ensures app is set before it is used, since ns is obtained from it.
                GetOutlookManagerInstanse();
                ns = app.GetNamespace("MAPI");
            }

            return ns;
        }

        /// <summary>
        /// Gets the outlook contact items.
        /// </summary>
        /// <returns></returns>
        public static Outlook.Items GetOutlookContactItems()
        {
            if (contactItems == null)
            {
                // The folder is reached through the active explorer's session, so the first call
                // depends on Outlook having an explorer window open.
                Outlook.MAPIFolder oMapiFolder = GetOutlookManagerInstanse().ActiveExplorer().Session
                    .GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                contactItems = oMapiFolder.Items;
            }

            return contactItems;
        }

        /// <summary>
        /// Reports whether the SQL Server Compact 3.5 data assembly can be loaded by its full
        /// strong name; only a FileNotFoundException yields false, and any other load error
        /// propagates to the caller.
        /// </summary>
        public static bool CheckForLanch()
        {
           System.Reflection.Assembly assembly;
            try
            {
                assembly = System.Reflection.Assembly.Load("System.Data.SqlServerCe, Version=3.5.1.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91");
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
            if (assembly == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the outlook contact by entry id.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        /// <returns></returns>
        public static Contact GetOutlookContactByEntryId(string entryId)
        {
            // Builds a DataTable.Select filter; single quotes in the ID are doubled so they stay
            // inside the string literal, and a null ID becomes an empty match. Example: ab'c gives
            // EntryID='ab''c'.
            string strFilter = "EntryID='" + (entryId ?? string.Empty).Replace("'", "''") + "'";
            // Rebuilds the whole filtered table on every lookup, so only contacts carrying the
            // category can be found.
            DataRow[] contactRow = GetOutlookContacts().Select(strFilter);
            Contact outLookContact = null;

            if (contactRow != null)
            {
                try
                {
                    // The contact is created before any row is read, so if no row matches, the [0]
                    // index throws, the exception is logged, and this mostly unfilled contact is
                    // returned rather than null.
                    outLookContact = new Contact();
                    // Indexes follow contactsData's column order, not the Outlook table's: 5
                    // JobTitle, 6 Department, 7 EntryID, 8 Title, 9 and 10 first and last name, 11
                    // to 15 address parts, 16 Categories (not read here), 17 BusinessFaxNumber.
                    outLookContact.FullName = Convert.ToString(contactRow[0][0]);
                    // Convert.ToString turns a DBNull cell into an empty string, so these fields
                    // end up empty rather than null when the contact lacks them.
                    outLookContact.AccountName = Convert.ToString(contactRow[0][1]);
                    outLookContact.AssistantPhone = Convert.ToString(contactRow[0][2]);
                    if (outLookContact.AssistantPhone == null)
                    {
                        outLookContact.AssistantPhone = string.Empty;
                    }

                    outLookContact.MobileNumber = Convert.ToString(contactRow[0][3]);
                    if (outLookContact.MobileNumber == null)
                    {
                        outLookContact.MobileNumber = string.Empty;
                    }

                    outLookContact.Email = Convert.ToString(contactRow[0][4]);
                    if (outLookContact.Email == null)
                    {
                        outLookContact.Email = string.Empty;
                    }

                    // An empty department or job title falls back to the literal Unassigned, the
                    // same as in GetOutlookContactsList.
                    if (string.IsNullOrEmpty(contactRow[0][6].ToString()))
                    {
                        outLookContact.DepartmentName = "Unassigned";
                    }
                    else
                    {
                        outLookContact.DepartmentName = Convert.ToString(contactRow[0][6]);
                    }

                    if (string.IsNullOrEmpty(contactRow[0][5].ToString()))
                    {
                        outLookContact.DesignationName = "Unassigned";
                    }
                    else
                    {
                        outLookContact.DesignationName = Convert.ToString(contactRow[0][5]);
                    }

                    // Both ID properties receive the EntryID.
                    outLookContact.OutLookContactId = Convert.ToString(contactRow[0][7]);
                    outLookContact.OutLookId = Convert.ToString(contactRow[0][7]);
                    outLookContact.Salutation = Convert.ToString(contactRow[0][8]);

                    outLookContact.FirstName = Convert.ToString(contactRow[0][9]);
                    if (outLookContact.FirstName == null)
                    {
                        outLookContact.FirstName = string.Empty;
                    }

                    outLookContact.LastName = Convert.ToString(contactRow[0][10]);
                    if (outLookContact.LastName == null)
                    {
                        outLookContact.LastName = string.Empty;
                    }

                    Address address = new Address();
                    address.AddressLine1 = Convert.ToString(contactRow[0][11]);

                    if (address.AddressLine1 == null)
                    {
                        address.AddressLine1 = string.Empty;
                    }

                    address.PostalCode = Convert.ToString(contactRow[0][12]);

                    if (address.PostalCode == null)
                    {
                        address.PostalCode = string.Empty;
                    }

                    address.City = Convert.ToString(contactRow[0][13]);
                    if (address.City == null)
                    {
                        address.City = string.Empty;
                    }

                    address.State = Convert.ToString(contactRow[0][14]);
                    if (address.State == null)
                    {
                        address.State = string.Empty;
                    }

                    address.Country = Convert.ToString(contactRow[0][15]);
                    outLookContact.MainAddress = address;

                    if (string.IsNullOrEmpty(contactRow[0][17].ToString()))
                    {
                        outLookContact.Fax = string.Empty;
                    }
                    else
                    {
                        outLookContact.Fax = Convert.ToString(contactRow[0][17]);
                    }
                }
                catch (Exception ex)
                {
                    // Logs and continues; the contact keeps whatever fields were set before the
                    // failure.
                    ExceptionLog.LogException(ex.Message + System.Environment.NewLine + ex.Message);
                }
            }

            return outLookContact;
        }

        #region GetOutLookContacts

        /// <summary>
        /// Gets the outlook contacts.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOutlookContacts()
        {
            // Uses the add-in host's application rather than the cached app field, and gets a
            // fresh namespace that is released at the end.
            Outlook.NameSpace outlookNs = Globals.ThisAddIn.Application.GetNamespace("MAPI");
         
            // A table over the default contacts folder, limited to contact items; its default
            // columns are removed so that the array columns follow exactly the order of the Add
            // calls below.
            Outlook.Table table = outlookNs.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).GetTable(null, Outlook.OlItemType.olContactItem);
            table.Columns.RemoveAll();

            // This order defines the arr indexes used below: 0 FullName through 7 EntryID, then 8
            // Categories, 9 Title, and so on up to 17 BusinessFaxNumber.
            table.Columns.Add("FullName");
            table.Columns.Add("CompanyName");
            table.Columns.Add("BusinessTelephoneNumber");
            table.Columns.Add("MobileTelephoneNumber");
            table.Columns.Add("Email1Address");
            table.Columns.Add("JobTitle");
            table.Columns.Add("Department");
            table.Columns.Add("EntryID");
            table.Columns.Add("Categories");
            table.Columns.Add("Title");
            table.Columns.Add("FirstName");
            table.Columns.Add("LastName");
            table.Columns.Add("BusinessAddressStreet");
            table.Columns.Add("BusinessAddressPostalCode");
            table.Columns.Add("BusinessAddressCity");
            table.Columns.Add("BusinessAddressState");
            table.Columns.Add("BusinessAddressCountry");
            table.Columns.Add("BusinessFaxNumber");

            // The output table renames some fields and puts Categories after the address columns,
            // so values are copied into it by column name, not by position.
            contactsData = new DataTable();
            contactsData.Columns.Add("Name");
            contactsData.Columns.Add("AccountName");
            contactsData.Columns.Add("TelephoneNo");
            contactsData.Columns.Add("Mobile");
            contactsData.Columns.Add("Email");
            contactsData.Columns.Add("JobTitle");
            contactsData.Columns.Add("Department");
            contactsData.Columns.Add("EntryID");
            contactsData.Columns.Add("Title");
            contactsData.Columns.Add("FirstName");
            contactsData.Columns.Add("LastName");
            contactsData.Columns.Add("BusinessAddressStreet");
            contactsData.Columns.Add("BusinessAddressPostalCode");
            contactsData.Columns.Add("BusinessAddressCity");
            contactsData.Columns.Add("BusinessAddressState");
            contactsData.Columns.Add("BusinessAddressCountry");
            contactsData.Columns.Add("Categories");
            contactsData.Columns.Add("BusinessFaxNumber");

            DataRow newRow;

            // GetArray returns at most 10000 rows as a [row, column] array; contacts beyond that
            // count are not read.
            object[,] arr = table.GetArray(10000) as object[,];
            int upper = arr.GetUpperBound(0);
            for (int i = 0; i <= upper; i++)
            {
                try
                {
                    // Column 8 is Categories; only rows whose categories contain "Teldatro" as a
                    // case-sensitive substring are kept, and uncategorized rows are skipped.
                    if (arr[i, 8] != null )
                    {
                        if (!arr[i, 8].ToString().Contains("Teldatro"))
                            continue;
                    }

                    else
                    {
                        continue;
                    }
                    newRow = contactsData.NewRow();
                    newRow["Name"] = arr[i, 0];
                    newRow["AccountName"] = arr[i, 1];
                    newRow["TelephoneNo"] = arr[i, 2];
                    newRow["Mobile"] = arr[i, 3];
                    newRow["Email"] = arr[i, 4];
                    newRow["JobTitle"] = arr[i, 5];
                    newRow["Department"] = arr[i, 6];
                    newRow["EntryID"] = arr[i, 7];
                    newRow["Categories"] = arr[i, 8];
                    newRow["Title"] = arr[i, 9];
                    newRow["FirstName"] = arr[i, 10];
                    newRow["LastName"] = arr[i, 11];
                    newRow["BusinessAddressStreet"] = arr[i, 12];
                    newRow["BusinessAddressPostalCode"] = arr[i, 13];
                    newRow["BusinessAddressCity"] = arr[i, 14];
                    newRow["BusinessAddressState"] = arr[i, 15];
                    newRow["BusinessAddressCountry"] = arr[i, 16];
                    newRow["BusinessFaxNumber"] = arr[i, 17];
                    // A row is added only after all its fields are set, so a row that throws
                    // partway through is never added.
                    contactsData.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    // A failing row is logged and skipped, and the remaining rows are still read.
                    ExceptionLog.LogException(ex.Message);
                }
            }
            // Marks all added rows as unchanged so the returned table carries no pending changes.
            contactsData.AcceptChanges();

            // Clean up.

            if (outlookNs != null && Marshal.IsComObject(outlookNs))
            {
                // Releases the COM references this method obtained, so repeated calls do not keep
                // them alive.
                Marshal.ReleaseComObject(outlookNs);
            }

            if (table != null && Marshal.IsComObject(table))
            {
                Marshal.ReleaseComObject(table);
            }

            return contactsData;
        }
        #endregion

        #region UploadContacts

        /// <summary>
        /// Gets the outlook contacts list.
        /// </summary>
        /// <returns></returns>
        public static List<Contact> GetOutlookContactsList()
        {
            // Turns each filtered row into a Contact for upload; a row that throws is logged and
            // left out of the list.
            List<Contact> contacts = new List<Contact>();
            DataTable contactsData = GetOutlookContacts();
            Contact outLookContact;
            Address address;
            foreach (DataRow dataRow in contactsData.Rows)
            {
                try
                {
                    // A missing value arrives as DBNull, whose ToString is an empty string, so a
                    // missing property becomes empty rather than null.
                    outLookContact = new Contact();

                    if (dataRow["EntryID"] != null)
                    {
                        outLookContact.OutLookId = dataRow["EntryID"].ToString();
                    }

                    if (dataRow["Title"] != null)
                    {
                        outLookContact.Salutation = dataRow["Title"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.Salutation))
                        {
                            outLookContact.Salutation = string.Empty;
                        }
                    }

                    if (dataRow["FirstName"] != null)
                    {
                        outLookContact.FirstName = dataRow["FirstName"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.FirstName))
                        {
                            outLookContact.FirstName = string.Empty;
                        }
                    }

                    if (dataRow["LastName"] != null)
                    {
                        outLookContact.LastName = dataRow["LastName"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.LastName))
                        {
                            outLookContact.LastName = string.Empty;
                        }
                    }

                    if (dataRow["Email"] != null)
                    {
                        outLookContact.Email = dataRow["Email"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.Email))
                        {
                            outLookContact.Email = string.Empty;
                        }
                    }

                    if (dataRow["Department"] != null)
                    {
                        outLookContact.DepartmentName = dataRow["Department"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.DepartmentName))
                        {
                            // Example: an empty Department becomes Unassigned, while empty name,
                            // email and phone fields stay empty strings.
                            outLookContact.DepartmentName = "Unassigned";
                        }
                    }

                    if (dataRow["JobTitle"] != null)
                    {
                        outLookContact.DesignationName = dataRow["JobTitle"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.DesignationName))
                        {
                            outLookContact.DesignationName = "Unassigned";
                        }
                    }

                    // Every uploaded contact is marked as able to receive email, whether or not
                    // Email is empty.
                    outLookContact.IsSendEmailEnabled = true;
                    if (dataRow["Mobile"] != null)
                    {
                        outLookContact.MobileNumber = dataRow["Mobile"].ToString();

                        if (string.IsNullOrEmpty(outLookContact.MobileNumber))
                        {
                            outLookContact.MobileNumber = string.Empty;
                        }
                    }

                    if (dataRow["AccountName"] != null)
                    {
                        outLookContact.AccountName = dataRow["AccountName"].ToString();
                        if (string.IsNullOrEmpty(outLookContact.AccountName))
                        {
                            outLookContact.AccountName = string.Empty;
                        }
                    }

                    if (dataRow["BusinessFaxNumber"] != null)
                    {
                        outLookContact.Fax = dataRow["BusinessFaxNumber"].ToString();
                        if (outLookContact.Fax == null)
                        {
                            outLookContact.Fax = string.Empty;
                        }
                    }

                    if (dataRow["TelephoneNo"] != null)
                    {
                        // The business telephone number is sent as OfficePhone here, while
                        // GetOutlookContactByEntryId puts the same column into AssistantPhone.
                        outLookContact.OfficePhone = dataRow["TelephoneNo"].ToString();
                        if (outLookContact.OfficePhone == null)
                        {
                            outLookContact.OfficePhone = string.Empty;
                        }
                    }

                    address = new Address();
                    // The street is read without a check, and AddressLine2 is never filled from
                    // Outlook; it is set to empty below.
                    address.AddressLine1 = dataRow["BusinessAddressStreet"].ToString();
                    if (dataRow["BusinessAddressCity"] != null)
                    {
                        address.City = dataRow["BusinessAddressCity"].ToString();
                        if (string.IsNullOrEmpty(address.City))
                        {
                            address.City = string.Empty;
                        }
                    }

                    if (dataRow["BusinessAddressPostalCode"] != null)
                    {
                        address.PostalCode = dataRow["BusinessAddressPostalCode"].ToString();
                        if (string.IsNullOrEmpty(address.PostalCode))
                        {
                            address.PostalCode = string.Empty;
                        }
                    }

                    if (dataRow["BusinessAddressState"] != null)
                    {
                        address.State = dataRow["BusinessAddressState"].ToString();
                        if (string.IsNullOrEmpty(address.State))
                        {
                            address.State = string.Empty;
                        }
                    }

                    if (dataRow["BusinessAddressCountry"] != null)
                    {
                        address.Country = dataRow["BusinessAddressCountry"].ToString();
                        if (string.IsNullOrEmpty(address.Country))
                        {
                            address.Country = string.Empty;
                        }
                    }

                    outLookContact.MainAddress = address;

                    // State and AddressLine2 are forced to empty strings, so the uploaded address
                    // never carries null in these two fields.
                    if (outLookContact.MainAddress.State == null)
                    {
                        outLookContact.MainAddress.State = string.Empty;
                    }

                    if (outLookContact.MainAddress.AddressLine2 == null)
                    {
                        outLookContact.MainAddress.AddressLine2 = string.Empty;
                    }

                    // Reached only when every field above succeeded, so a partly built contact
                    // never reaches the list.
                    contacts.Add(outLookContact);
                }
                catch (Exception ex)
                {
                    ExceptionLog.LogException(ex.Message + System.Environment.NewLine + ex.Message);
                }
            }

            return contacts;
        }
        #endregion

        /// <summary>
        /// Checks the categorie_is_ teldatro.
        /// </summary>
        /// <param name="CategorieName">Name of the categorie.</param>
        /// <returns></returns>
        public static bool CheckCategorie_is_Teldatro(string CategorieName)
        {
            // Null or empty names give false; otherwise the check is a case-sensitive substring
            // match, so "Teldatro Leads" also passes.
            bool isTeldatro = false;
            if (CategorieName == null)
            {
                return isTeldatro;
            }
            if (!string.IsNullOrEmpty(CategorieName))
            {
                if (CategorieName.Contains("Teldatro"))
                {
                    isTeldatro = true;
                }
            }

            return isTeldatro;
        }

        /// <summary>
        /// Requires a non-null contact. Every check runs, and any failure makes the result false: a
        /// record needs a first or last name, an account name, an address with country and city,
        /// and an email or mobile number. Example: FirstName empty, LastName Lee, account and
        /// country set, Mobile 555, City empty gives false, through the city check alone.
        /// </summary>
        public static bool CheckvalidRecord(Contact Contactvalue)
        {
            bool CheckRecord = true;
            if (string.IsNullOrEmpty(Contactvalue.FirstName) && string.IsNullOrEmpty(Contactvalue.LastName))
            {
                CheckRecord = false;
            }
            if (string.IsNullOrEmpty(Contactvalue.AccountName) || Contactvalue.MainAddress == null || string.IsNullOrEmpty(Contactvalue.MainAddress.Country))
            {
                CheckRecord = false;
            }
            if (string.IsNullOrEmpty(Contactvalue.Email) && string.IsNullOrEmpty(Contactvalue.MobileNumber))
            {
                CheckRecord = false;
            }
            // Tests MainAddress for null first, because the previous check does not return early
            // and this line still runs for a null address.
            if (Contactvalue.MainAddress != null && string.IsNullOrEmpty(Contactvalue.MainAddress.City))
            {
                CheckRecord = false;
            }
            return CheckRecord;
        }

    }
}

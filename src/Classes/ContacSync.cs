/*
 * Runs a two-way contact sync between the local Outlook contact store and a remote CRM web
 * service, driven from the static Syncontacts method. It fetches the server's synced and deleted
 * lists and compares them with Outlook contacts read through OutlookManager. Modal forms let the
 * user fix invalid records, choose how deletions are handled and resolve update conflicts, and
 * each of these forms can end the run. After that, contacts present on both sides are paired by
 * e-mail, inserts, updates and log records go to the service in batches of up to 20, CRM contacts
 * are written into Outlook, and account rows are mirrored into a local SQL Server Compact table
 * through Dal. The static Results string and SynResult.SynSucess carry the outcome back to
 * callers.
 */
using OutlookAddIn3.Common;
using OutlookAddIn3.ServiceReference1;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using OutlookAddIn3.Contact;
using Microsoft.Office.Interop.Outlook;
namespace OutlookAddIn3.Classes
{
    using Contact = OutlookAddIn3.ServiceReference1.Contact;
    using Account = OutlookAddIn3.ServiceReference1.Account;
    using Exception = System.Exception;

    /// <summary>
    /// Most members are static. The instance methods that read Outlook lists or write Outlook items
    /// are called on an instance that Syncontacts creates for the run.
    /// </summary>
    public class ContacSync
    {
        private static List<Contact> commonlist = new List<Contact>();
        /// <summary>
        /// Holds the result log text that ResultLogging.LogFiledetails returns at the end of a
        /// completed run. It is only assigned there, so a cancelled or failed run leaves the
        /// previous value in place.
        /// </summary>
        public static string Results;
        /// <summary>
        /// SyncOutlook
        /// </summary>
        public static void Syncontacts()
        {
         
            //Intialize all contact by webservice call
            Service1Client serviceProxy = ServiceInstance.GetInstanse();
            // The class has no instance fields, so this object carries no state; it only gives
            // access to the non-static Outlook readers and writers used below.
            ContacSync contacts = new ContacSync();
            // Timing markers go through the exception log and bracket each service call or phase,
            // so the duration of each step can be read from that log.
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all syn contact start :" + DateTime.Now.ToString());
            //Get sucessfull added contact list
            Contact[] AllsynConatct = serviceProxy.GetAllOutlookSynContacts(Credentials.LoggedCredential, 1);
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all syn contact end :" + DateTime.Now.ToString());
            // Outlook entry IDs the service already holds for this user, with null entries from
            // the returned array dropped. GetInvaildRecord uses this list to decide which local
            // contacts are new and must be validated.
            List<string> doneOutlookcontactid = new List<string>();
            String[] arrayString = serviceProxy.GetOutlookcontacts(Credentials.LoggedCredential);
            for (int i = 0; i < arrayString.Length; i++)
            {
                if (arrayString[i] != null)
                {
                    doneOutlookcontactid.Add(arrayString[i]);
                }
            }
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:" + DateTime.Now.ToString());
            OutlookAddIn3.Common.ExceptionLog.LogException("-----------------------------------------------------------------");
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace: Record validate start:" + DateTime.Now.ToString());
            // Only contacts whose entry ID the service does not know yet are checked. Those that
            // fail OutlookManager.CheckvalidRecord are shown to the user before anything is sent.
            List<Contact> invalidrecordlist = GetInvaildRecord(doneOutlookcontactid);
            if (invalidrecordlist.Count > 0)
            {
                // The static cancel flag is reset to false just before the dialog opens, so the
                // check below sees what the user chose in this dialog.
                FrmvalidateContact.Cancalsyn = false;
                FrmvalidateContact frmvalidatecontact = new FrmvalidateContact();
                frmvalidatecontact.invalidrecordlist = invalidrecordlist;
                frmvalidatecontact.ShowDialog();
               
            }
            // Cancelling here ends the run before anything is written. The proxy is closed by hand
            // because the try/finally further down has not been entered yet.
            if (FrmvalidateContact.Cancalsyn == true)
            {
                serviceProxy.Close();
                return;
            }
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace: Record validate end:" + DateTime.Now.ToString());
           

            // The result log is cleared and stamped with the start time. Lines that later steps
            // add to it become the summary copied into Results at the end.
            OutlookAddIn3.Common.ResultLogging.CleanLog(); 
            ResultLogging.Log(DateTime.Now.ToString());
            //Insert and Update List for all sucessfull added contact
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace: Get all syn contact process start :" + DateTime.Now.ToString());
            // Every Teldatro contact currently in Outlook. Nulls are skipped,
            // and any unused slots at the end stay null.
            Contact[] TeldatroTagContacts = contacts.GetAllTeldatroTagContact();
            // Both arrays are copied into lists element by element, keeping order and any null
            // entries.
            List<Contact> synlist = MapArrayToList(AllsynConatct);
            List<Contact> outlooklist = MapArrayToList(TeldatroTagContacts);
            // filterlist1 collects synced server contacts whose Outlook entry ID is missing from
            // the current Outlook contacts. For example, if the server reports A, B and C as
            // synced and Outlook now holds A and C, only B goes into filterlist1, and the delete
            // dialog receives it as DeletedinOutlooklist.
            List<Contact> filterlist1 = new List<Contact>();
            foreach (Contact item in synlist)
            {
                if (outlooklist.FindIndex(p => p.OutLookId == item.OutLookId) == -1)
                {
                    filterlist1.Add(item);
                }
            }

            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace: Get all syn contact process end :" + DateTime.Now.ToString());
            //Get all deleted records
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all deleted contact in teldatro start:" + DateTime.Now.ToString());
            // The same service call with the flag 0 gives the second list, which the delete dialog
            // receives as DeletedinTeldatrolist.
            Contact[] TeldatroDeletedlist = serviceProxy.GetAllOutlookSynContacts(Credentials.LoggedCredential, 0);
            List<Contact> deletedlist = MapArrayToList(TeldatroDeletedlist);
            OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all deleted contact in teldatro end:" + DateTime.Now.ToString());

            // The dialog object is created even when it is never shown, because its CancelSyn,
            // skip and Action fields are read further down in either case.
            DeleteManagement delete = new DeleteManagement();
                // The dialog opens only when at least one of the two deletion lists has entries.
                if (deletedlist.Count > 0 || filterlist1.Count> 0)
                {
                    // Later steps read both lists back from the dialog object rather than from the
                    // local variables.
                    delete.DeletedinTeldatrolist = deletedlist;
                    delete.DeletedinOutlooklist = filterlist1;
                    delete.ShowDialog();
                }
                // Returning from here is outside the try block, so the proxy is closed here and not
                // by the finally clause below.
                if (delete.CancelSyn == 1)
                    {
                        serviceProxy.Close();
                        return;
                    }
               
            // From here on, any exception is logged, shown in a message box and sets
            // SynResult.SynSucess to false. The finally clause closes the proxy on every exit from
            // this block, including the early return after the update-conflict dialog.
            try
            {

                // This is computed before any Outlook item is written: it gives the Outlook
                // contacts whose fields differ from the server's synced copy with the same entry
                // ID.
                Contact[] UpdateList_ForTeldatro = contacts.GetUpdateContactList(AllsynConatct);
                List<string> doneTeldatrocontactid = new List<string>();
                // The list of known entry IDs is fetched again after the dialogs. It is then used
                // to pick the Outlook contacts that the server does not hold yet.
                String[] arrayString1 = serviceProxy.GetOutlookcontacts(Credentials.LoggedCredential);
                for (int i = 0; i < arrayString1.Length; i++)
                {
                    if (arrayString1[i] != null)
                    {
                        doneTeldatrocontactid.Add(arrayString1[i]);
                    }
                }
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:get InsertList_ForTeldatro from outlook start:" +DateTime.Now.ToString());
                // Valid Outlook contacts whose entry ID is unknown to the service; these are the
                // candidates to create on the server.
                Contact[] InsertList_ForTeldatro = contacts.GetTobeInsertContactList(doneTeldatrocontactid);
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:get InsertList_ForTeldatro from outlook end:" +DateTime.Now.ToString());

                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Service.SynTeldatrotooutlookfor_InsertList start:" +DateTime.Now.ToString());
                // Server contacts that are to be created as new Outlook items.
                Contact[] tobeinsertinfromsaleswhlist = serviceProxy.SynTeldatrotooutlookfor_InsertList(Credentials.LoggedCredential);
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Service.SynTeldatrotooutlookfor_InsertList End:" +DateTime.Now.ToString());
                List<Contact> SW = new List<Contact>();
                List<Contact> OUT = new List<Contact>();
                // Contacts with the same trimmed e-mail on both insert lists are paired instead of
                // being created twice. Both ref arrays come back without the paired records, and
                // the returned list holds one entry per pair.
                List<Contact> common = FindRecordWhichisonBothSide(ref InsertList_ForTeldatro, ref tobeinsertinfromsaleswhlist, ref SW, ref OUT);
                //Mapping for common status
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace: Start: Mapping Record WhichisonBothSide" + DateTime.Now.ToString());
                // The pairs are sent in batches of 20: the buffer fills, is sent when full, and
                // the counter starts again at 0. With 45 common records, the loop sends two full
                // batches of 20 and the last 5 are handled by the block below.
                int l = 0;
                ContactLogMapper[] contactLogMapper = new ContactLogMapper[20];
                for (int i = 0; i < common.Count; i++)
                {
                    ContactLogMapper mapperobj = new ContactLogMapper();
                    mapperobj.ContactId = common[i].Id;
                    mapperobj.OutLookId = common[i].OutLookId;
                    mapperobj.SynStatus = 0;
                    contactLogMapper[l] = mapperobj;
                    l++;
                    if (l == 20)
                    {
                        serviceProxy.MappingCommonRecord(contactLogMapper, Credentials.LoggedCredential);
                        l = 0;
                    }
                }
                if (l > 0)
                {
                    ContactLogMapper[] arr = new ContactLogMapper[l];
                    for (int s = 0; s < l; s++)
                    {
                        ContactLogMapper mapperobj = new ContactLogMapper();
                        // The tail is rebuilt from common rather than copied from the buffer. With
                        // 45 records and l = 5, the index common.Count - l + s runs from 40 to 44,
                        // which are exactly the records left over after the full batches.
                        mapperobj.ContactId = common[common.Count - l + s].Id;
                        mapperobj.OutLookId = common[common.Count - l + s].OutLookId;
                        mapperobj.SynStatus = 0;
                        arr[s] = mapperobj;

                    }
                    serviceProxy.MappingCommonRecord(arr, Credentials.LoggedCredential);
                }
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:  Mapping Record WhichisonBothSide end:" + DateTime.Now.ToString());
                //Delete From teldatro or outlook
                int inserted = 0;
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:DeleteManagement start:" +DateTime.Now.ToString());
                // The deletion handling runs only when the dialog did not set skip to 1. Action 1
                // and Action 2 select the two paths below, and any other value leaves both sides
                // untouched.
                if (delete.skip != 1)
                {
                    if (delete.Action == 1)
                    {

                        // IDs are joined into a comma-separated string with a trailing comma, so
                        // IDs 7 and 9 give "7,9,". Every ID list this method sends to the service
                        // uses the same format.
                        string outlookList = string.Empty;
                        foreach (var cn in delete.DeletedinOutlooklist)
                        {
                            outlookList = outlookList + cn.Id + ",";
                        }
                        // With Action 1, the log entries of contacts missing from Outlook are
                        // dropped and those contacts are appended to the list of server contacts
                        // to write into Outlook. Savetooutlook_InsertList then creates them again,
                        // and they get new entry IDs.
                        serviceProxy.DeletecontactLoginTeldatro(outlookList, Credentials.LoggedCredential);
                        List<Contact> deletedsaleswhalist = MapArrayToList(tobeinsertinfromsaleswhlist);

                        foreach (var cn in delete.DeletedinOutlooklist)
                        {
                            deletedsaleswhalist.Add(cn);
                        }
                        tobeinsertinfromsaleswhlist = MapListToArray(deletedsaleswhalist);

                        // Contacts deleted in the CRM are sent to the recover call; the local insert
                        // list goes to the insert step below only. The count returned by that call
                        // adds to the "added" total reported later.
                        List<Contact> deletedteldatrolist = new List<Contact>();
                        foreach (var cn in delete.DeletedinTeldatrolist)
                        {
                            deletedteldatrolist.Add(cn);
                        }
                        Contact[] recoverlist = MapListToArray(deletedteldatrolist);


                        // Recovery goes out in batches of 20 in the same way as the mapping above.
                        // Each call returns a count, and that count is added to inserted.
                        int x = 0;
                        Contact[] requestObj1 = new Contact[20];
                        for (int i = 0; i < recoverlist.Length; i++)
                        {
                            requestObj1[x] = recoverlist[i];
                            x++;
                            if (x == 20)
                            {
                                inserted = inserted + serviceProxy.RecoverContactInTeldatro(requestObj1, Credentials.LoggedCredential);
                                x = 0;
                            }
                        }
                       if (x > 0)
                        {
                            Contact[] arr = new Contact[x];
                            for (int s = 0; s < x; s++)
                            {
                                arr[s] = requestObj1[s];

                            }
                            inserted = inserted + serviceProxy.RecoverContactInTeldatro(arr, Credentials.LoggedCredential);
                        }
                    }
                    else if (delete.Action == 2)
                    {
                        // With Action 2, the contacts in both dialog lists are deleted on the
                        // server, and the server-side list is also deleted from Outlook.
                        // countteldatro and saleswhacont count the two lists as they are joined.
                        System.Text.StringBuilder outlookList = new System.Text.StringBuilder();
                        System.Text.StringBuilder teldatrolist = new System.Text.StringBuilder();
                        int countteldatro = 0;
                        foreach (var cn in delete.DeletedinTeldatrolist)
                        {
                            outlookList.Append(cn.Id);
                            outlookList.Append(",");
                            countteldatro = countteldatro + 1;
                        }

                        serviceProxy.DeletecontactsinTeldatro(outlookList.ToString(), Credentials.LoggedCredential);
                        int saleswhacont = 0;
                        // The builder is emptied in place and reused for the next ID list.
                        // StringBuilder.Remove returns the same instance, so the assignment keeps
                        // the same object.
                        outlookList = outlookList.Remove(0, outlookList.Length);
                        foreach (var cn in delete.DeletedinOutlooklist)
                        {
                            outlookList.Append(cn.Id);
                            outlookList.Append(",");
                            saleswhacont = saleswhacont + 1;
                        }
                        
                        serviceProxy.DeletecontactsinTeldatro(outlookList.ToString(), Credentials.LoggedCredential); 
                        // Only the Outlook-side list is reported here as deleted from the account;
                        // the server-side deletions are reported below as Outlook deletions.
                        ResultLogging.Log(saleswhacont.ToString() + " contacts have been deleted from your account in Teldatro CRM Online.");
                       
                        outlookList= outlookList.Remove(0, outlookList.Length);
                        NameSpace namespaceobj = OutlookAddIn3.Common.OutlookManager.GetNamespaceForMAPI();
                        int outlookcont = 0;
                        Microsoft.Office.Interop.Outlook.ContactItem ContactItem;
                        foreach (var cn in delete.DeletedinTeldatrolist)
                        {
                            outlookList.Append(cn.Id);
                            outlookList.Append(",");
                            // Each item is looked up by its stored entry ID. A result that is not
                            // a ContactItem becomes null through the as cast and is skipped, so
                            // outlookcont counts only the items actually deleted.
                            ContactItem = (namespaceobj.GetItemFromID(cn.OutLookId)) as ContactItem;
                            if (ContactItem != null)
                            {
                                ContactItem.Delete();
                                
                                outlookcont= outlookcont+1;
                            }
                        }
                        // Log entries are dropped for every ID in the list, whether or not the
                        // matching Outlook item was found and deleted.
                        serviceProxy.DeletecontactLoginTeldatro(outlookList.ToString(), Credentials.LoggedCredential); 
                        ResultLogging.Log(outlookcont.ToString() + " contacts have  been deleted from your Outlook Contact List.");
                    }
                }

                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:DeleteManagement end:" + DateTime.Now.ToString());
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all outlook update list from server start:" + DateTime.Now.ToString());
                // Server contacts changed on the server side that are to be written into existing
                // Outlook items.
                Contact[] outlooksavedlist = serviceProxy.SynTeldatrotooutlookfor_UpdateList(Credentials.LoggedCredential);
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:Get all outlook update list from server end:" + DateTime.Now.ToString());

                List<Contact> commonupdatelist = new List<Contact>();
                foreach (var item in UpdateList_ForTeldatro)
                {
                    foreach (var contact in outlooksavedlist)
                    {
                        if (contact.OutLookId == item.OutLookId && CheckDifference(contact, item))
                        {
                            commonupdatelist.Add(item);
                            break;
                        }
                    }
                }
                commonupdatelist.Clear();
                common.Clear();

                if (UpdateList_ForTeldatro.Length > 0)
                {
                    {
                        // Each outgoing update takes the server Id of the synced contact with the
                        // same entry ID, so the update call can address the server record. A
                        // contact with no match keeps the Id it already had.
                        foreach (var item in UpdateList_ForTeldatro)
                        {
                            foreach (var item1 in AllsynConatct)
                            {
                                if (item1.OutLookId == item.OutLookId)
                                {
                                    item.Id = item1.Id;
                                    break;
                                }

                            }
                            
                        }
                        commonupdatelist.AddRange(UpdateList_ForTeldatro);
                    }
                    if (commonupdatelist.Count > 0)
                    {
                        // The conflict dialog receives the outgoing updates, the current Outlook
                        // contacts and the server's synced contacts through static fields of
                        // FrmCommonUpdateList. After it closes, those same static fields supply
                        // the update list for each direction.
                        PopulatecommanList(commonupdatelist, outlooklist, synlist);
                        if (FrmCommonUpdateList.continuesyn == false)
                        {
                            // This return still passes through the finally clause, so the proxy is
                            // closed, but SynResult.SynSucess and Results are not set.
                            return;
                        }
                        // MapListToArray copies into new arrays, so clearing the static lists
                        // below does not empty these update lists. If one of the lists is null,
                        // Clear throws and the empty catch skips the remaining clears.
                        UpdateList_ForTeldatro = MapListToArray(FrmCommonUpdateList.Teldatro);
                        outlooksavedlist = MapListToArray(FrmCommonUpdateList.Outlook);
                        try
                        {
                            FrmCommonUpdateList.DoneRecord.Clear();
                            FrmCommonUpdateList.Record.Clear();
                            FrmCommonUpdateList.Outlook.Clear();
                            FrmCommonUpdateList.Teldatro.Clear();
                        }
                        catch 
                        {}
                    }
                }

                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:LogAddedContactinTeldatro Start:" + DateTime.Now.ToString());
                // Server contacts are created in Outlook first. The returned mappers, pairing
                // server Id with the new entry ID, are then logged with the service in batches of
                // 20.
                ContactLogMapper[] savedtooutlookservicelist = contacts.Savetooutlook_InsertList(tobeinsertinfromsaleswhlist);
                // The counter is reused from the mapping step and set back to 0. The last partial
                // batch is copied out of the first l slots of the buffer; with 23 mappers, one
                // full batch is sent and the remaining 3 go out below.
                l = 0;
                ContactLogMapper[] logrequestObj = new ContactLogMapper[20];
                for (int i = 0; i < savedtooutlookservicelist.Length; i++)
                {
                    logrequestObj[l] = savedtooutlookservicelist[i];
                    l++;
                    if (l == 20)
                    {
                        serviceProxy.LogAddedContactinTeldatro(logrequestObj, Credentials.LoggedCredential);
                        l = 0;
                    }
                }
                if (l > 0)
                {
                    ContactLogMapper[] arr = new ContactLogMapper[l];
                    for (int i = 0; i < l; i++)
                    {
                        arr[i] = logrequestObj[i];
                    }
                    serviceProxy.LogAddedContactinTeldatro(arr, Credentials.LoggedCredential);
                }
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:ogAddedContactinTeldatro end:" + DateTime.Now.ToString());
                //Save all Sucessfully added contact to teldatro cloud
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:SendOutlooktoTeldatroInsertList Start:" + DateTime.Now.ToString());
                // Outlook contacts go to the server in batches of 20. Each batch returns mappers
                // for the records it created, their number is added to inserted, and
                // InsertAcoountInoutlook links local account rows to the returned cloud account
                // IDs.
                l = 0;
                Contact[] insertrequestObj = new Contact[20];
                for (int i = 0; i < InsertList_ForTeldatro.Length; i++)
                {
                    insertrequestObj[l] = InsertList_ForTeldatro[i];
                    l++;
                    if (l == 20)
                    {
                        ContactLogMapper[] ret = serviceProxy.SendOutlooktoTeldatroInsertList(insertrequestObj, Credentials.LoggedCredential);
                        if (ret.Length > 0)
                        {
                            inserted = inserted + ret.Length;
                            InsertAcoountInoutlook(ret);
                        }
                        l = 0;

                    }
                }
                if (l > 0)
                {
                    Contact[] arr = new Contact[l];
                    for (int i = 0; i < l; i++)
                    {
                        arr[i] = insertrequestObj[i];
                    }
                    ContactLogMapper[] ret = serviceProxy.SendOutlooktoTeldatroInsertList(arr, Credentials.LoggedCredential);
                    if (ret.Length > 0)
                    {
                        inserted = inserted + ret.Length;
                        InsertAcoountInoutlook(ret);
                    }
                }

                // The inserted total includes the recovered count from the Action 1 path as well
                // as the records created by the insert batches.
                ResultLogging.Log(inserted.ToString() + " contacts have been added to your account in Teldatro CRM Online.");
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:SendOutlooktoTeldatroInsertList End:" + DateTime.Now.ToString());
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:SendOutlooktoTeldatroUpdateList Start:" + DateTime.Now.ToString());
                l = 0;
                // update sums the counts returned by each update batch, using the same
                // buffer-and-tail pattern as the insert batches.
                int update = 0;
                Contact[] requestObj = new Contact[20];
                for (int i = 0; i < UpdateList_ForTeldatro.Length; i++)
                {
                    requestObj[l] = UpdateList_ForTeldatro[i];
                    l++;
                    if (l == 20)
                    {
                        update = update + serviceProxy.SendOutlooktoTeldatroUpdateList(requestObj, Credentials.LoggedCredential);
                        l = 0;
                    }
                }
                if (l > 0)
                {
                    Contact[] arr = new Contact[l];
                    for (int i = 0; i < l; i++)
                    {
                        arr[i] = requestObj[i];
                    }
                    update = update + serviceProxy.SendOutlooktoTeldatroUpdateList(arr, Credentials.LoggedCredential);
                }
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:SendOutlooktoTeldatroUpdateList Update:" + DateTime.Now.ToString());
                ResultLogging.Log(update.ToString() + " contacts have been updated in your account in Teldatro CRM Online");
                //Update all updated Contact Teldatroto add In to Outlook 
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:OutLook Contacts Update start:" + DateTime.Now.ToString());
                // Server changes are written into Outlook. Then the ID of every contact in
                // outlooksavedlist is reported to SynUpdateContactStatus, including contacts
                // skipped because they showed no change or failed to save.
                contacts.Savetooutlook_UpdateList(outlooksavedlist);
                string listid = string.Empty;
                foreach (var item in outlooksavedlist)
                {
                    listid = listid + item.Id + ",";

                }
                serviceProxy.SynUpdateContactStatus(listid, Credentials.LoggedCredential);
                OutlookAddIn3.Common.ExceptionLog.LogException("\n Trace:OutLook Contacts Update end:" + DateTime.Now.ToString());

                // The local CloudAccountId values are joined into a filter and sent to the
                // service. Each account it returns is written into the local table through
                // SaveAccount, which inserts or updates the row.
                System.Data.DataTable dt1 = Dal.RunSqlReturnData(new System.Data.SqlServerCe.SqlCeCommand() { CommandText = "select CloudAccountId from Account" });
                   
                string filter = "0";
                if (dt1.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dt1.Rows)
                    {
                        filter = filter + dr["CloudAccountId"] + ",";
                    }
                }

                    Account[] accountS = serviceProxy.GetAccountwhichTobeAdd(Credentials.LoggedCredential,filter);

                    foreach (Account item in accountS)
                    {

                        SaveAccount(item);

                    }


                // The summary is read into Results before CleanLog empties the result log.
                // LogSynDate records this run with the service, and only this path sets SynSucess
                // to true.
                Results = OutlookAddIn3.Common.ResultLogging.LogFiledetails("");
                    serviceProxy.LogSynDate("Contact", Credentials.LoggedCredential, DateTime.Now.ToString());
                    ResultLogging.CleanLog();
                    SynResult.SynSucess = true;
                }
                catch (Exception synexp)
                {
                    // Only the stack trace goes to the log; the user sees the exception message in
                    // the box.
                    ExceptionLog.LogException(synexp.StackTrace);
                    SynResult.SynSucess = false;
                    MessageBox.Show("Error:" + synexp.Message);
                }
                finally
                {
                    // This runs after success, after failure and after the return following the
                    // conflict dialog, so the proxy is closed once on each of these exits.
                    serviceProxy.Close();
                }
            }
        /// <summary>
        ///  Finds the records present on both sides by e-mail and removes them from both insert lists
        /// </summary>
        /// <param name="InsertList_ForTeldatro"></param>
        /// <param name="InsertList_ForOutlook"></param>
        /// <param name="SW"></param>
        /// <param name="OUT"></param>
        /// <returns></returns>
        private static List<Contact> FindRecordWhichisonBothSide(ref Contact[] InsertList_ForTeldatro, ref Contact[] InsertList_ForOutlook, ref List<Contact> SW, ref List<Contact> OUT)
        {
            // The first parameter receives the Outlook contacts to create in the CRM and the second
            // the CRM contacts to create in Outlook.
            List<Contact> Teldatrolist = MapArrayToList(InsertList_ForTeldatro);
            List<Contact> Outlooklist = MapArrayToList(InsertList_ForOutlook);

            List<Contact> commonlist1 = new List<Contact>();
            // The loop walks the shorter list and searches the longer one by e-mail, with the
            // addresses trimmed.
            if (Teldatrolist.Count > Outlooklist.Count)
            {
                // When the Outlook-side insert list is longer, the loop walks the server list and
                // the server record takes the Outlook contact's entry ID. Otherwise the else
                // branch keeps the Outlook contact and gives it the server Id. Either way, each
                // common entry ends up carrying both IDs, which the mapping batch in Syncontacts
                // sends.
                int y = Outlooklist.Count;
                for (int i = 0; i < y; i++)
                {
                    // A null e-mail makes Trim throw inside the lookup. The empty catch skips only
                    // that entry, so one bad record does not stop the matching of the others.
                    try
                    {
                        var findindex = Teldatrolist.FindIndex(p => p.Email.Trim() == Outlooklist[i].Email.Trim());
                       
                        if (findindex > -1)
                        {
                            Outlooklist[i].OutLookId = Teldatrolist[findindex].OutLookId;
                            commonlist1.Add(Outlooklist[i]);
                        }
                    }
                    catch
                    {}
                }
            }
            else
            {
                int t = Teldatrolist.Count;
                for (int i = 0; i < t; i++)
                {
                    try
                    {
                        // In this branch a null e-mail on the server side is filtered out before
                        // Trim; a null e-mail on the Outlook contact still throws and is skipped
                        // by the catch.
                        var findindex = Outlooklist.FindIndex(p => p.Email != null && p.Email.Trim() == Teldatrolist[i].Email.Trim());
                        if (findindex > -1)
                        {
                            Teldatrolist[i].Id = Outlooklist[findindex].Id;
                            commonlist1.Add(Teldatrolist[i]);
                        }
                    }
                    catch
                    {}
                }
            }
            // SW and OUT receive copies of both lists taken before the common records are removed,
            // and they replace the caller's lists through ref.
            SW = Teldatrolist.ToList();
            OUT = Outlooklist.ToList();
            try
            {
                // One record per common e-mail is removed from each list, matched with trimmed
                // addresses as they were found. If any lookup fails, the catch leaves both ref
                // arrays as they were passed in.
                foreach (var item in commonlist1)
                {

                    int findindex = Outlooklist.FindIndex(p => p.Email != null && p.Email.Trim() == item.Email.Trim());
                    Outlooklist.RemoveAt(findindex);
                    findindex = Teldatrolist.FindIndex(p => p.Email != null && p.Email.Trim() == item.Email.Trim());
                    Teldatrolist.RemoveAt(findindex);

                }
                 // The ref arrays are replaced only after every removal has succeeded. An
                 // exception inside the loop leaves the caller's arrays unchanged, but the
                 // returned common list stays complete.
                 InsertList_ForOutlook = MapListToArray(Outlooklist);
                 InsertList_ForTeldatro = MapListToArray(Teldatrolist);
            }
            catch
            {}
                return commonlist1;
        }
        /// <summary>
        /// The array is sized to the full Outlook list and non-null contacts are packed at the
        /// front, so its length always equals the list count.
        /// </summary>
        public Contact[] GetAllTeldatroTagContact()
        {
            List<Contact> outlooklist = OutlookAddIn3.Common.OutlookManager.GetOutlookContactsList();
            Contact[] TeldatroTagContacts = new Contact[outlooklist.Count];
            int i = 0;
            foreach (var item in outlooklist)
            {
                if (item != null)
                {
                    TeldatroTagContacts[i] = item;
                    i++;
                }
            }
            return TeldatroTagContacts;

        }
        /// <summary>
        /// Keeps Outlook contacts whose entry ID is not in the known list (or all contacts when
        /// that list is null) and that pass CheckvalidRecord. They are gathered in a buffer sized
        /// to the whole Outlook list and then copied into an array of exactly i elements; for
        /// example, 10 contacts with 3 qualifying give an array of length 3.
        /// </summary>
        public Contact[] GetTobeInsertContactList(List<string> doneOutlookcontactid)
        {
            List<Contact> outlooklist = OutlookAddIn3.Common.OutlookManager.GetOutlookContactsList();
            Contact[] InsertList_ForTeldatro = new Contact[outlooklist.Count];
            int i = 0;
            foreach (var item in outlooklist)
            {
                if (doneOutlookcontactid == null || !doneOutlookcontactid.Contains(item.OutLookId))
                {
                    if (OutlookManager.CheckvalidRecord(item))
                    {
                        InsertList_ForTeldatro[i] = item;
                        i++;
                    }
                }
            }
            Contact[] arr = new Contact[i];
            int j = 0;
            foreach (var cn in InsertList_ForTeldatro)
            {
                if (cn != null)
                {
                    arr[j++] = cn;
                }
            }
            return arr;

        }
        /// <summary>
        /// Each Outlook contact is compared with the first synced server contact that has the same
        /// entry ID, and only the contacts that differ are returned. An Outlook contact with no
        /// matching server entry is ignored.
        /// </summary>
        public Contact[] GetUpdateContactList(Contact[] AllsynConatct)
        {
            List<Contact> outlooklist = OutlookAddIn3.Common.OutlookManager.GetOutlookContactsList();
            Contact[] UpdateList_ForTeldatro = new Contact[outlooklist.Count];

            int i = 0;
            bool flag;
            foreach (var item in outlooklist)
            {
                flag = false;
                foreach (var contact in AllsynConatct)
                {
                    flag = false;
                    // Null optional fields on the server copy are set to empty strings in place so
                    // the Trim calls below can run. This happens for every server contact the loop
                    // visits and changes the objects in AllsynConatct, which Syncontacts reuses
                    // afterwards.
                    if (contact.MobileNumber == null) { contact.MobileNumber = string.Empty; }
                    if (contact.Fax == null) { contact.Fax = string.Empty; }
                    if (contact.OfficePhone == null) { contact.OfficePhone = string.Empty; }
                    if (contact.MainAddress.AddressLine2 == null) { contact.MainAddress.AddressLine2 = string.Empty; }
                    if (contact.MainAddress.State == null) { contact.MainAddress.State = string.Empty; }
                    if (contact.Salutation == null) { contact.Salutation = string.Empty; }
                    if (item.OutLookId == contact.OutLookId)
                    {
                        // Account name, names, e-mail, address line, country, city and postal code
                        // must match exactly. Phone numbers and state ignore leading and trailing
                        // spaces, and designation and department ignore case, so state "NY "
                        // equals "NY" but first name "Ann " differs from "Ann".
                        if (contact.AccountName != item.AccountName)
                            flag = true;

                        if (contact.FirstName != item.FirstName) flag = true;
                        if (contact.LastName != item.LastName) flag = true;
                        if (contact.Email != item.Email) flag = true;
                        if (contact.MobileNumber.Trim() != item.MobileNumber.Trim()) flag = true;
                        if (contact.OfficePhone.Trim() != item.OfficePhone.Trim()) flag = true;
                        if (contact.MainAddress.AddressLine1 != item.MainAddress.AddressLine1)flag = true;
                        
                        if (contact.MainAddress.Country != item.MainAddress.Country) flag = true;
                        if (contact.MainAddress.State.Trim() != item.MainAddress.State.Trim()) flag = true;
                        if (contact.MainAddress.City != item.MainAddress.City) flag = true;
                        if (contact.MainAddress.PostalCode != item.MainAddress.PostalCode) flag = true;
                        if (contact.DesignationName.ToUpper() != item.DesignationName.ToUpper()) flag = true;
                        if (contact.DepartmentName.ToUpper() != item.DepartmentName.ToUpper()) flag = true;

                        if (flag)
                        {
                            UpdateList_ForTeldatro[i] = item;
                            i++;
                        }

                        // The inner loop stops at the first matching entry ID, so each Outlook
                        // contact is compared with one server record at most.
                        break;
                    }
                }
            }
            // The buffer holds the i differing contacts at its front; this copies them into an
            // array of exactly that length.
            Contact[] arr = new Contact[i];
            int j = 0;
            foreach (var cn in UpdateList_ForTeldatro)
            {
                if (cn != null)
                {
                    arr[j++] = cn;

                }
            }
            return arr;
         
        }
        /// <summary>
        /// One Outlook contact is created per CRM record and tagged with the "Teldatro" category. A
        /// failed item is logged and skipped, so the output array keeps a null slot for it.
        /// </summary>
        public ContactLogMapper[] Savetooutlook_InsertList(Contact[] InsertList_ForOutlook)
        {
            // The output has one slot per input contact. Slots are filled in order for successful
            // saves only, so any unused slots are left at the end.
            ContactLogMapper[] output = new ContactLogMapper[InsertList_ForOutlook.Length];
            try
            {
                // Getting the application or creating an item happens outside the per-item try. A
                // failure there goes to the outer catch and ends the loop, but the partly filled
                // output is still returned.
                Microsoft.Office.Interop.Outlook.Application appObj = OutlookManager.GetOutlookManagerInstanse();
                int j = 0;
                foreach (var item in InsertList_ForOutlook)
                {
                    Microsoft.Office.Interop.Outlook.ContactItem contactItem = (Microsoft.Office.Interop.Outlook.ContactItem)appObj.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem);

                    try
                    {
                        contactItem.Title = item.Salutation;
                        contactItem.FirstName = item.FirstName;
                        contactItem.LastName = item.LastName;
                        contactItem.Email1Address = item.Email;
                        contactItem.Department = item.DepartmentName;
                        contactItem.JobTitle = item.DesignationName;
                        contactItem.MobileTelephoneNumber = item.MobileNumber;
                        contactItem.CompanyName = item.AccountName;
                        contactItem.BusinessFaxNumber = item.Fax;
                        // The business phone is filled from AssistantPhone, the same field
                        // CheckDifference compares for phones.
                        contactItem.BusinessTelephoneNumber = item.AssistantPhone;
                        contactItem.BusinessAddressStreet = item.MainAddress.AddressLine1;
                        contactItem.BusinessAddressCity = item.MainAddress.City;
                        contactItem.BusinessAddressPostalCode = item.MainAddress.PostalCode;
                        contactItem.BusinessAddressState = item.MainAddress.State;
                        contactItem.BusinessAddressCountry = item.MainAddress.Country;
                        contactItem.Categories = "Teldatro";
                        contactItem.Save();
                        // After the item is saved, the contact's account is written into the local
                        // table under its cloud account ID through SaveAccount.
                        SaveAccount(new Account { AccountName = item.AccountName, AccountId = item.AccountId, AddressLine1 = item.MainAddress.AddressLine1, City = item.MainAddress.City, PostalCode = item.MainAddress.PostalCode, Country = item.MainAddress.Country });

                        output[j] = new ContactLogMapper();
                        output[j].ContactId = item.Id;
                        // EntryID is read after Save, when the new item has been stored; this ID
                        // is what ties the Outlook item to the server record in the log.
                        output[j].OutLookId = contactItem.EntryID;
                        j++;
                    }
                    catch (Exception exp)
                    {
                        ExceptionLog.LogException(exp.Message);
                    }
                }
                // j counts only the items that saved without an exception.
                ResultLogging.Log(j.ToString()+" contacts have been added in your Outlook Contact List.");
            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message);
            }
            return output;
        }
  
        /// <summary>
        /// Writes server changes into existing Outlook contacts found by stored entry ID. A contact
        /// is rewritten only when it resolves to a ContactItem and CheckDifference reports a change
        /// against the copy read back from Outlook.
        /// </summary>
        public void Savetooutlook_UpdateList(Contact[] UpdateList_ForOutlook)
        {
            Microsoft.Office.Interop.Outlook.NameSpace namespaceobj = OutlookAddIn3.Common.OutlookManager.GetNamespaceForMAPI();
            int j = 0;
            try
            {
                foreach (var item in UpdateList_ForOutlook)
                {
                    ContactItem ContactItem = (namespaceobj.GetItemFromID(item.OutLookId)) as ContactItem;

                    // CheckDifference also sets empty department and designation to "Unassigned"
                    // on both objects before comparing them.
                    if  (ContactItem != null && CheckDifference(Map_OutlookContactEntity(ContactItem), item))
                    {
                        try
                        {
                            ContactItem.Title = item.Salutation;
                            ContactItem.FirstName = item.FirstName;
                            ContactItem.LastName = item.LastName;
                            ContactItem.Email1Address = item.Email;
                            ContactItem.Department = item.DepartmentName;
                            ContactItem.JobTitle = item.DesignationName;
                            ContactItem.MobileTelephoneNumber = item.MobileNumber;
                            ContactItem.CompanyName = item.AccountName;
                            ContactItem.BusinessFaxNumber = item.Fax;
                            ContactItem.BusinessTelephoneNumber = item.AssistantPhone;
                            ContactItem.BusinessAddressStreet = item.MainAddress.AddressLine1;
                            ContactItem.BusinessAddressCity = item.MainAddress.City;
                            ContactItem.BusinessAddressPostalCode = item.MainAddress.PostalCode;
                            ContactItem.BusinessAddressState = item.MainAddress.State;
                            ContactItem.BusinessAddressCountry = item.MainAddress.Country;
                            ContactItem.Categories = "Teldatro";
                            ContactItem.Save();
                          // The local account row is matched by CloudAccountId, taken from the
                          // contact's AccountId, and its name and address are refreshed from the
                          // server contact.
                          string sqlquery = "update Account set AccountName=@AccountName, AddressLine1=@AddressLine1,City=@City,PostalCode=@PostalCode, Country=@Country Where CloudAccountId =@CloudAccountId";
                          SqlCeCommand updateCommand = new SqlCeCommand { CommandText = sqlquery };
                          AddParameter(updateCommand, "@AccountName", item.AccountName);
                          AddParameter(updateCommand, "@AddressLine1", item.MainAddress.AddressLine1);
                          AddParameter(updateCommand, "@City", item.MainAddress.City);
                          AddParameter(updateCommand, "@PostalCode", item.MainAddress.PostalCode);
                          AddParameter(updateCommand, "@Country", item.MainAddress.Country);
                          AddParameter(updateCommand, "@CloudAccountId", item.AccountId);
                          Dal.RunSql(updateCommand);
                          

                            // j counts only contacts that were saved and whose account row was
                            // updated without an exception.
                            j++;
                        }
                        catch (Exception exp)
                        {
                            ExceptionLog.LogException(exp.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-item try, such as one from the entry ID lookup,
                // ends the loop, but the count reached so far is still written to the result log.
                ExceptionLog.LogException(ex.Message);
            }
            ResultLogging.Log(j.ToString()+" contacts have been updated in your Outlook Contact List.");
        
        
        }
        /// <summary>
        /// For each mapper returned by the insert call, the Outlook item's company name is used to
        /// find a local account. An existing row gets the cloud account ID set on it; otherwise a
        /// new row is inserted from the mapper's CRMAccount details.
        /// </summary>
        public static void InsertAcoountInoutlook(ContactLogMapper[] insertedlist)
        {

            Microsoft.Office.Interop.Outlook.NameSpace namespaceobj = OutlookAddIn3.Common.OutlookManager.GetNamespaceForMAPI();
            try
            {
                foreach (var item in insertedlist)
                {
                    Microsoft.Office.Interop.Outlook.ContactItem ContactItem = (namespaceobj.GetItemFromID(item.OutLookId)) as ContactItem;
                    // The lookup is by company name only; when several rows match, the first
                    // returned row is the one updated.
                    System.Data.DataTable dt = DealBL.CheckIfAccountExists(ContactItem.CompanyName);
                    System.Data.SqlServerCe.SqlCeCommand sqlceobj = new System.Data.SqlServerCe.SqlCeCommand();
                    if (dt.Rows.Count > 0)
                    {
                        Int64 AccountId = Convert.ToInt32(dt.Rows[0]["AccountId"]);
                        sqlceobj.CommandText = "Update Account set CloudAccountId = " + item.AccountId.ToString() + " Where AccountId =" + AccountId.ToString();
                    }
                    else
                    {
                        sqlceobj.CommandText = "Insert into Account(CloudAccountId,AccountName,CreatedOn,AddressLine1,City,PostalCode,Country) Values(@CloudAccountId,@AccountName,@CreatedOn,@AddressLine1,@City,@PostalCode,@Country)";
                        AddParameter(sqlceobj, "@CloudAccountId", item.AccountId);
                        AddParameter(sqlceobj, "@AccountName", ContactItem.CompanyName);
                        AddParameter(sqlceobj, "@CreatedOn", System.DateTime.Now.ToString());
                        AddParameter(sqlceobj, "@AddressLine1", item.CRMAccount.AddressLine1);
                        AddParameter(sqlceobj, "@City", item.CRMAccount.City);
                        AddParameter(sqlceobj, "@PostalCode", item.CRMAccount.PostalCode);
                        AddParameter(sqlceobj, "@Country", item.CRMAccount.Country);
                    }
                    Dal.RunSql(sqlceobj);
                }
            }           
            catch (Exception ex)
            {
                // The try wraps the whole loop, so the first failing item stops the remaining ones
                // and only its stack trace is logged.
                ExceptionLog.LogException(ex.StackTrace);
            }
        }
        /// <summary>
        /// This method will read the stored contact for an Outlook contact item
        /// </summary>
        /// <param name="foundContact"></param>
        /// <returns></returns>
        public static Contact Map_OutlookContactEntity(Microsoft.Office.Interop.Outlook.ContactItem foundContact)
        {
            return OutlookManager.GetOutlookContactByEntryId(foundContact.EntryID);
        }
       /// <summary>
       /// This method will Check If there is change in object
       /// </summary>
       /// <param name="item"></param>
       /// <param name="contact"></param>
       /// <returns></returns>
        private static bool CheckDifference(Contact item, Contact contact)
        {
            // Empty department and designation on either side become "Unassigned" in place, so an
            // empty value and "Unassigned" compare as equal. The change stays on the objects after
            // the call.
            if (string.IsNullOrEmpty(contact.DepartmentName))
            {
                contact.DepartmentName = "Unassigned";
            }
            if (string.IsNullOrEmpty(contact.DesignationName))
            {
                contact.DesignationName = "Unassigned";
            }
            if (string.IsNullOrEmpty(item.DepartmentName))
            {
                item.DepartmentName = "Unassigned";
            }
            if (string.IsNullOrEmpty(item.DesignationName))
            {
                item.DesignationName = "Unassigned";
            }
            Boolean flag = false;
            try
            {
              

                // Account name and names ignore surrounding spaces, while e-mail, mobile,
                // assistant phone and address fields must match exactly. This field set differs
                // from GetUpdateContactList, which compares office phone and ignores spaces in
                // phones and state.
                if (item.AccountName.Trim() != contact.AccountName.Trim() || item.FirstName.Trim() != contact.FirstName.Trim() ||
                    item.LastName.Trim() != contact.LastName.Trim() || item.Email != contact.Email ||
                    item.MobileNumber != contact.MobileNumber || item.AssistantPhone != contact.AssistantPhone

                    || item.MainAddress.AddressLine1 != contact.MainAddress.AddressLine1 ||
                   item.MainAddress.Country != contact.MainAddress.Country || item.MainAddress.State != contact.MainAddress.State
                    || item.MainAddress.City != contact.MainAddress.City ||
                    item.MainAddress.PostalCode != contact.MainAddress.PostalCode)
                    flag = true;

                if (item.DesignationName.ToUpper() != contact.DesignationName.ToUpper())
                    flag = true;

                if (item.DepartmentName.ToUpper() != contact.DepartmentName.ToUpper())
                    flag = true;
            }
            catch
            { }

            return flag;
        }

        /// <summary>
        /// The static lists of FrmCommonUpdateList are cleared, the three inputs are assigned to
        /// them by reference, and the dialog is shown modally. Callers read the user's choices back
        /// from the same static fields and continuesyn.
        /// </summary>
        public static void PopulatecommanList(List<Contact> Common, List<Contact> outLook, List<Contact> Teldatro)
        {
            FrmCommonUpdateList frmcommonupdate = new FrmCommonUpdateList();
            try
            {
                if (FrmCommonUpdateList.DoneRecord != null)
                    FrmCommonUpdateList.DoneRecord.Clear();
                if (FrmCommonUpdateList.Record != null)
                    FrmCommonUpdateList.Record.Clear();
                if (FrmCommonUpdateList.Outlook != null)
                    FrmCommonUpdateList.Outlook.Clear();
                if (FrmCommonUpdateList.Teldatro != null)
                    FrmCommonUpdateList.Teldatro.Clear();
                if (FrmCommonUpdateList.doneOutlook != null)
                    FrmCommonUpdateList.doneOutlook.Clear();
                if (FrmCommonUpdateList.doneTeldatro != null)
                    FrmCommonUpdateList.doneTeldatro.Clear();
            }
            catch
            {
            }
          
            FrmCommonUpdateList.Record = Common;
            FrmCommonUpdateList.Teldatro = Teldatro;
            FrmCommonUpdateList.Outlook = outLook;
             frmcommonupdate.ShowDialog();
             if (FrmCommonUpdateList.continuesyn == false)
             {
                 frmcommonupdate.Close();
             }
        }
        //Convert To list
        public static List<Contact> MapArrayToList(Contact[] contactarray)
        {
            // Copies element by element, keeping order and null entries; the result is a new list,
            // separate from the array.
            List<Contact> contactlist = new List<Contact>();
            for (int i = 0; i < contactarray.Length; i++)
            {
                contactlist.Add(contactarray[i]);
            }
            return contactlist;
        }

        /// <summary>
        /// Builds a new array of exactly the list's length, so later changes to the list, such as
        /// the clears in Syncontacts, leave the array as it was.
        /// </summary>
        public static Contact[] MapListToArray(List<Contact> contactlist)
        {
            Contact[] array = new Contact[contactlist.Count];
            for (int i = 0; i < contactlist.Count; i++)
            {
                array[i] = contactlist[i];
            }
            return array;

        }
        /// <summary>
        /// Uses the same new-contact test as GetTobeInsertContactList, an entry ID missing from the
        /// known list or a null list, but keeps the contacts that fail CheckvalidRecord instead of
        /// those that pass.
        /// </summary>
        public static List<Contact> GetInvaildRecord(List<string> doneOutlookcontactid)
        {
            List<Contact> outlooklist = OutlookManager.GetOutlookContactsList();
            List<Contact> invalidrecordlist = new List<Contact>();
            foreach (var item in outlooklist)
            {
                if (doneOutlookcontactid == null || !doneOutlookcontactid.Contains(item.OutLookId))
                {
                    if (!OutlookManager.CheckvalidRecord(item))
                    {
                        invalidrecordlist.Add(item);
                    }
                }
            }

            return invalidrecordlist;
            
        }
        /// <summary>
        /// Save Account In Local Db
        /// </summary>
        /// <param name="account"></param>
        public static void SaveAccount(Account account)
        {
            // When DealBL.CheckIfAccountExistsNew returns no rows, a new row is inserted.
            // Otherwise the first returned row, matched by its local AccountId, is overwritten
            // with all fields, including CloudAccountId.
            System.Data.DataTable dt = DealBL.CheckIfAccountExistsNew(account);
            if (dt != null && dt.Rows.Count <= 0)
            {
                string InsertQuery = "Insert into Account(CloudAccountId,AccountName,CreatedOn,AddressLine1,City,PostalCode,Country) Values(@CloudAccountId,@AccountName,@CreatedOn,@AddressLine1,@City,@PostalCode,@Country)";
                SqlCeCommand insertCommand = new SqlCeCommand { CommandText = InsertQuery };
                AddParameter(insertCommand, "@CloudAccountId", account.AccountId);
                AddParameter(insertCommand, "@AccountName", account.AccountName);
                AddParameter(insertCommand, "@CreatedOn", System.DateTime.Now.ToString());
                AddParameter(insertCommand, "@AddressLine1", account.AddressLine1);
                AddParameter(insertCommand, "@City", account.City);
                AddParameter(insertCommand, "@PostalCode", account.PostalCode);
                AddParameter(insertCommand, "@Country", account.Country);
                
                Dal.RunSql(insertCommand);
           
            }
            else
            {
                string updateQuery = "update Account set AccountName=@AccountName, AddressLine1=@AddressLine1,City=@City,PostalCode=@PostalCode, Country=@Country,CloudAccountId=@CloudAccountId Where AccountId =@AccountId";
                SqlCeCommand updateCommand = new SqlCeCommand { CommandText = updateQuery };
                AddParameter(updateCommand, "@AccountName", account.AccountName);
                AddParameter(updateCommand, "@AddressLine1", account.AddressLine1);
                AddParameter(updateCommand, "@City", account.City);
                AddParameter(updateCommand, "@PostalCode", account.PostalCode);
                AddParameter(updateCommand, "@Country", account.Country);
                AddParameter(updateCommand, "@CloudAccountId", account.AccountId);
                AddParameter(updateCommand, "@AccountId", dt.Rows[0]["AccountId"]);
                Dal.RunSql(updateCommand);
            }
        }
        private static void AddParameter(SqlCeCommand command, string name, object value)
        {
            // A null value is passed as an empty string, so a missing value is stored as empty
            // text and the parameter is never left without a value.
            command.Parameters.AddWithValue(name, value ?? string.Empty);
        }
    }
}

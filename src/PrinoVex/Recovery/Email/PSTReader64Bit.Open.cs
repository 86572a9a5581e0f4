/*
 * Opens a PST file and turns it into folder tables and Folder objects, then answers lookups and
 * contact queries over the result. Open runs a fixed pipeline: openFile, a three-thread marker
 * search, marker validation, a data-presence check, and then either thoroughScan or fastScan.
 * Every stage reads and writes shared instance state: the file stream and reader, the marker
 * lists, m_allFolderIDList, the descriptor and index dictionaries, and the folder, hierarchy and
 * email DataTables. Close replaces all of that state with new empty objects, and openFile calls
 * Close first, so each Open starts clean. Progress goes out through m_OnItemFound as percentages
 * from 50 to 100, and m_StopFlag is checked between stages so a run can stop early with false.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Threading;
using log4net;
using log4net.Config;

using PrinoVex.Recovery.Email;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {

        #region Methods & Functions

        /// <summary>
        /// Reads each known folder ID's folder block, hierarchy table and contents table into the
        /// shared DataTables. It then builds folder paths, creates Folder objects, links them, and
        /// loads the name-to-ID map. It returns false only when m_allFolderIDList is null or a stop
        /// is requested. A damaged folder is counted or skipped, and the scan goes on.
        /// </summary>
        private bool fastScan()
        {
            ArrayList mCloneArray = (ArrayList)m_allMessageList.Clone();
            int iErrorCounter = 0;
            int iTotalFolderRec = 0;
            int iOrphanFolderCount = 0;
            // Both counters are reset to 1 at the start of every fast scan.
            m_RecoveredFolderCount = 1;
            m_OrphanFolderCount = 1;
            int iFolderCounter = 0;
            if (m_allFolderIDList == null)
                return false;

            // 8-bit strings of an ANSI file are in the code page it was written in; the folder
            // names read below are the first of them.
            m_iString8CodePage = IDSize == 4 ? findString8CodePage() : 28591;

            // Called before any folder block is read and before setFolderPath builds paths from
            // the tables filled below.
            addMissingRootFolder();

            // Each ID is handled on its own: an exception from one folder is swallowed so the
            // remaining folders are still read. iFolderCounter counts only the IDs whose three
            // reads all returned without throwing.
            foreach (long folderID in m_allFolderIDList)
            {
                if (m_StopFlag)
                    return false;

                try
                {
                    // A false result counts as an error, but the hierarchy and contents tables for
                    // the same ID are still read.
                    if (!readNormalFolderBlock(folderID, ref m_dTblFolders))
                    {
                        iErrorCounter += 1;
                    }
                    // The folder's hierarchy (+0xB) and contents (+0xC) tables tell which
                    // subfolders and items are live; setFolderPath and GetEmailList read them.
                    readHiearachyFolderBlock(folderID, folderID + 0x0B, ref m_dTblHierarchy);
                    // Example: folder ID 0x122 (290) reads its hierarchy table from 0x12D and its
                    // contents table from 0x12E.
                    readContentFolderBlock(folderID, folderID + 0x0C, ref m_dTblEmail);
                    iFolderCounter += 1;
                }
                catch (Exception)
                {
                }
            }

            // The first argument is the overall percentage. 75 means every folder ID has been
            // visited.
            if (m_OnItemFound != null)
                m_OnItemFound(75, 0);

            // Runs only after the loop, because paths are built from the hierarchy rows of all
            // folders together.
            setFolderPath();

            if (m_OnItemFound != null)
                m_OnItemFound(80, 0);

            if (m_dTblFolders != null)
            {
                // m_FolderObj is indexed in step with m_dTblFolders.Rows, so row iCnt and
                // m_FolderObj[iCnt] describe the same folder. GetIPMRoot and GetFolderByFolderPath
                // rely on this pairing.
                m_FolderObj = new Folder[m_dTblFolders.Rows.Count];

                for (int iCnt = 0; iCnt < m_dTblFolders.Rows.Count; iCnt++)
                {
                    if (m_StopFlag)
                        return false;

                    // Picks the Folder constructor overload by the runtime type, so a 32-bit
                    // reader is passed as PSTReader32Bit.
                    m_FolderObj[iCnt] = this is PSTReader32Bit ? new Folder(m_dTblFolders.Rows[iCnt], (PSTReader32Bit)this) : new Folder(m_dTblFolders.Rows[iCnt], this);

                    // Each folder collects its subfolders from the shared folder table.
                    // GetEmailList then receives the descriptor dictionary and the full message
                    // list.
                    m_FolderObj[iCnt].GetSubFoldersList(ref m_dTblFolders);
                    
                    // For keeping info of MessageStore
                    m_FolderObj[iCnt].GetEmailList(ref m_uniqueDescDictList, m_allMessageList);
                }

                if (m_OnItemFound != null)
                    m_OnItemFound(85, 0);

                // Links are resolved in a second pass because GetObjectLinks is given the whole
                // m_FolderObj array, which is only fully populated after the first loop.
                for (int iCnt = 0; iCnt < m_dTblFolders.Rows.Count; iCnt++)
                {
                    // to split email/folders in case of orphan folders.
                    m_FolderObj[iCnt].GetObjectLinks(ref m_FolderObj);
                }
            }

            if (m_OnItemFound != null)
                m_OnItemFound(90, 0);

            if (m_StopFlag)
                return false;

            //get name to ID mapping
            m_bNameToIDSuccess = false;

            // The descriptor node itself is tried first. If it can't be read, its child nodes are
            // tried one by one.
            if (m_uniqueDescDictList.ContainsKey(97)) // 97 - name to ID map
            {
                BTreeDescLeafNode btreeDescLeafNodeObj;
                m_uniqueDescDictList.TryGetValue(97, out btreeDescLeafNodeObj);

                if (readNameToIDMapping(ref btreeDescLeafNodeObj))
                {
                    m_bNameToIDSuccess = true;
                }
                else
                {
                    // Counts down through ChildNodes from last to first and stops at the first
                    // success. With 3 children it tries indexes 2, 1 and 0. A null ChildNodes list
                    // gives no attempts.
                    for (int iCnt = (btreeDescLeafNodeObj.ChildNodes == null ? 0 : btreeDescLeafNodeObj.ChildNodes.Count); m_bNameToIDSuccess == false && iCnt > 0; )
                    {
                        // Each child's six fields are copied into a fresh node. Any change
                        // readNameToIDMapping makes through its ref parameter therefore lands on
                        // the copy, not on the entry in ChildNodes.
                        BTreeDescLeafNode btreeDescleafNodeObjTmp = new BTreeDescLeafNode();
                        btreeDescleafNodeObjTmp.Id = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).Id;
                        btreeDescleafNodeObjTmp.DescID = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).DescID;
                        btreeDescleafNodeObjTmp.ListID = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).ListID;
                        btreeDescleafNodeObjTmp.ParentID = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).ParentID;
                        btreeDescleafNodeObjTmp.FileOffset = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).FileOffset;
                        btreeDescleafNodeObjTmp.Unknown2 = ((BTreeDescLeafNode)btreeDescLeafNodeObj.ChildNodes[iCnt - 1]).Unknown2;

                        iCnt = iCnt - 1;

                        if (readNameToIDMapping(ref btreeDescleafNodeObjTmp))
                        {
                            m_bNameToIDSuccess = true;
                        }
                    }
                }
            }

            // When every attempt fails, a warning goes into m_RecoveryError and the scan still
            // succeeds. Past this point m_bNameToIDSuccess is always true.
            if (m_bNameToIDSuccess == false)
            {
                m_RecoveryError = "Critical data corruption encountered, recovery may not be 100%.";
                m_bNameToIDSuccess = true;
            }

            PrintFolderNEmailDetails();

            if (m_OnItemFound != null)
                m_OnItemFound(95, 0);

            return true;
        }

        #region Import Meta Info from Memory

        /// <summary>
        /// Closes any current file first, which also resets all scan state, then opens the named
        /// file for reading and caches its length. A null or empty name returns false before Close
        /// runs. On every exception path it clears the stream, reader, name and size and stores the
        /// message in m_RecoveryError.
        /// </summary>
        private bool openFile(string strFileName)
        {
            try
            {
                if (strFileName == null || strFileName.Length == 0)
                {
                    m_objLogFile.Fatal("Error Open file : " + strFileName);
                    return false;
                }

                // If Close fails, no new file is opened and the call returns false.
                if (Close() == false)
                {
                    m_objLogFile.Fatal("Error Closing file : " + strFileName);
                    return false;
                }

                m_StrFileName = strFileName;

                // FileShare.Read lets usingThreadsFindObjectMarker open one more read-only stream
                // per worker on the same file while this one is open.
                m_fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                m_BinaryReader = new BinaryReader(m_fileStream);

                // m_fileSize is what the marker search divides into per-thread ranges.
                m_fileSize = m_fileStream.Length;

                m_objLogFile.Info("Open: File " + strFileName + " opened successfully");

                return true;
            }
            catch (FileNotFoundException fExp)
            {
                m_RecoveryError = fExp.Message;
                m_objLogFile.Fatal("Open: Exception Opening file : " + strFileName + "Exception : " + fExp.Message);
                m_StrFileName = string.Empty;
                m_fileStream = null;
                m_BinaryReader = null;
                m_fileSize = 0;

                return false;
            }
            catch (FieldAccessException Exp)
            {
                m_RecoveryError = Exp.Message;
                m_objLogFile.Fatal("Open: Exception Opening file : " + strFileName + "Exception : " + Exp.Message);
                m_StrFileName = string.Empty;
                m_fileStream = null;
                m_BinaryReader = null;
                m_fileSize = 0;

                return false;
            }
            catch (FileLoadException Exp)
            {
                m_RecoveryError = Exp.Message;
                m_objLogFile.Fatal("Open: Exception Opening file : " + strFileName + "Exception : " + Exp.Message);
                m_StrFileName = string.Empty;
                m_fileStream = null;
                m_BinaryReader = null;
                m_fileSize = 0;

                return false;
            }
            catch (Exception e)
            {
                m_RecoveryError = e.Message;
                m_objLogFile.Fatal("Open: Exception Opening file : " + strFileName + "Exception : " + e.Message);
                m_StrFileName = string.Empty;
                m_fileStream = null;
                m_BinaryReader = null;
                m_fileSize = 0;

                return false;
            }

        }
        #endregion

        #region Default Constructor / Destructor
        
        /// <summary>
        /// Loads the log4net configuration from the application's XML config, then calls Close to
        /// create every empty collection and table. The result is a reader with no file open.
        /// </summary>
        public PSTReader64Bit()
        {
            XmlConfigurator.Configure();

            Close();
            m_fileSize = 0;
            m_StrFileName = "";
            m_fileStream = null;
            m_BinaryReader = null;
            m_AdvSettingsObj = new AdvSettings();

            m_FolderObj = null;

            m_StopFlag = false;
        }
        #endregion

        #region Overloaded Constructor / Destructor
        /// <summary>
        /// Runs a fast scan without deleted-item recovery. A constructor can't return Open's
        /// result, so success or failure shows only in the reader's state afterwards.
        /// </summary>
        public PSTReader64Bit(string strFileName)
        {
            XmlConfigurator.Configure();
            
            Close();

            Open(strFileName, false, false);
        }
        #endregion

        #region Close PST File

        /// <summary>
        /// Closes the reader and the stream, then replaces every marker list, ID list, dictionary
        /// and DataTable with a new empty one, so nothing from an earlier scan survives. It is also
        /// called when no file is open, just to reset state. If an exception occurs, it clears the
        /// handles and name and returns false; the collections may then be only partly reset.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (m_BinaryReader != null)
                {
                    m_BinaryReader.Close();
                }

                if (m_fileStream != null)
                {
                    m_fileStream.Close();
                }

                m_BinaryReader = null;
                m_fileStream = null;

                m_fileSize = 0;
                m_StrFileName = "";

                m_AdvSettingsObj = new AdvSettings();

                m_FolderObj = null;

                m_StopFlag = false;

                m_arrDescMarkLst = new ArrayList();
                m_arrIndexMarkLst = new ArrayList();
                m_arrAMapMarkLst = new ArrayList();
                m_arrPMapMarkLst = new ArrayList();

                m_arrBCTabNormalMarkLst = new ArrayList();
                m_arrBCTabCompMarkLst = new ArrayList();
                m_arrBCTabHighMarkLst = new ArrayList();

                m_arr7CTabNormalMarkLst = new ArrayList();
                m_arr7CTabCompMarkLst = new ArrayList();
                m_arr7CTabHighMarkLst = new ArrayList();

                m_arrXBlockMarkLst = new ArrayList();
                m_arrXXBlockMarkLst = new ArrayList();

                m_arrSLBlockMarkLst = new ArrayList();
                m_arrSIBlockMarkLst = new ArrayList();

                m_allFolderIDList = new ArrayList();
                m_allMessageList = new ArrayList();

                m_dTblEmail = new DataTable();
                m_dTblFolders = new DataTable();
                m_dTblHierarchy = new DataTable();
                m_bThoroughScan = false;
                m_bRecoverDeletedItems = false;

                m_uniqueIndexDictList = new LeafNodeDictionary<long,BTreeIndexLeafNode>();
                m_uniqueDescDictList = new LeafNodeDictionary<long, BTreeDescLeafNode>();

                m_genericItemsDictList = new LeafNodeDictionary<long, GenericItem>();
                m_genericConflictItemsDictList = new LeafNodeDictionary<long, GenericItem>();
                m_IDToNameDictList = new LeafNodeDictionary<int, NameToIDEntry>();
                m_dTblMailObj = new DataTable();

                m_objLogFile.Info("Close: File " + m_StrFileName + " closed successfully");

                m_StrFileName = string.Empty;

                return true;
            }
            catch (Exception e)
            {
                m_BinaryReader = null;
                m_fileStream = null;
                m_StrFileName = string.Empty;

                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                return false;
            }
        }
        #endregion

        #region Open PST File

        /// <summary>
        /// bStatus carries a failed stage forward, so later stages are skipped while the logging
        /// calls and the 70 progress report still run. A stop request returns false at once.
        /// Progress 100 is reported only when every stage succeeded. Any exception is logged and
        /// returns false.
        /// </summary>
        public override bool Open(string strFileName, bool bThoroughScan, bool bRecoverDeletedItems)
        {
            bool bStatus = true;

            try
            {
                //open file
                 if(openFile(strFileName) == false) { bStatus = false; }

                //get 64bit hierarchial marker
                 if (bStatus == true)
                 {
                     // Must run after openFile, because it reads m_fileSize and m_StrFileName to
                     // split the file among workers.
                     if (usingThreadsFindObjectMarker() == false) { bStatus = false; }
                 }

                if (m_StopFlag)
                    return false;

                printBeforeMarkerDetails();

                //get validate object marker
               if (bStatus == true)
                {
                    if (usingThreadValidateObjectMarker() == false) { bStatus = false;}
                }

                if (m_OnItemFound != null)
                    m_OnItemFound(70, 0);

                if (m_StopFlag)
                    return false;

                printVerifiedMarkerDetails();

                printNodeDetails();

                // The two flags are stored after openFile's Close has reset them to false and
                // before either scan runs.
                m_bThoroughScan = bThoroughScan;
                m_bRecoverDeletedItems = bRecoverDeletedItems;

                if (bStatus == true) { if (checkDataPresent() == false) { bStatus = false; } }


                if (bThoroughScan == true)
                {
                    //perform thorough scan
                    if (bStatus == true) { if (thoroughScan() == false) { bStatus = false; } }

                }
                else
                {

                    // Always true inside this else branch, so fastScan runs whenever bThoroughScan
                    // is false and earlier stages succeeded.
                    if (bThoroughScan == false)
                    {
                        //perform fast scan
                        if (bStatus == true) { if (fastScan() == false) { bStatus = false; } }
                    }
                }//fast scan

                if (bStatus == true) { if (m_OnItemFound != null) m_OnItemFound(100, 0); }

                m_objLogFile.Info("Read : file " + strFileName + "read successfully");

                return bStatus;
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                return false;
                
            }
        }	

        #endregion

        #region Check Data Present

        /// <summary>
        /// Requires a non-null, non-empty folder ID list, descriptor dictionary and index
        /// dictionary after the marker stages. If any one is missing or empty, it sets a corruption
        /// message in m_RecoveryError and returns false, which stops Open before scanning.
        /// </summary>
        private bool checkDataPresent()
        {
            bool bStatus = true;
            if (m_allFolderIDList != null && m_allFolderIDList.Count != 0 &&
                m_uniqueDescDictList != null && m_uniqueDescDictList.Count != 0 &&
                m_uniqueIndexDictList != null && m_uniqueIndexDictList.Count != 0)
            {
                //all well
            }
            else
            {
                bStatus = false;
                m_RecoveryError = "File is highly corrupted, Please contact online customer support for assistance.";
            }

            return bStatus;
        }

        #endregion

        #region Find Object Marker

        /// <summary>
        /// Splits the file into three ranges aligned to 512-byte blocks and gives each range to a
        /// pool worker with its own FileStream. It then waits until every worker signals its done
        /// event. Example: a 10,000-byte file has 19 blocks, 6 per thread, so 3,072 bytes each; the
        /// ranges are 0–3,072, 3,072–6,144 and 6,144–10,000.
        /// </summary>
        private bool usingThreadsFindObjectMarker()
        {
            try
            {
                // The description and index marker lists are emptied before the workers start, so
                // results from an earlier run are not mixed in.
                m_arrDescMarkLst = new ArrayList();
                m_arrIndexMarkLst = new ArrayList();

                m_iThreadProgressBar = 0;
                m_iThreadBytesRead = 0;

                m_iNoOfThreads = 3;

                FileStream[] fStreamArr = new FileStream[m_iNoOfThreads];
                ManualResetEvent[] doneEvent = new ManualResetEvent[m_iNoOfThreads];
                ManualResetEvent[] progressEvent = new ManualResetEvent[m_iNoOfThreads];

                // ThreadPool.SetMaxThreads changes the limit for the whole process pool, not just
                // these work items.
                ThreadPool.SetMaxThreads(m_iNoOfThreads, m_iNoOfThreads);
                // Integer division drops any partial trailing block here. The last range below
                // takes it back by ending at m_fileSize.
                long iTotalBlocks = m_fileSize/512; 

                long iBlocksPerThread = iTotalBlocks / m_iNoOfThreads;
                long iBytesPerThread  = iBlocksPerThread * 512;
                
                for (int iCnt = 0; iCnt < m_iNoOfThreads; iCnt++)
                {
                    try
                    {
                        PSTReader64Bit.threadParam threadParamObj = new PSTReader64Bit.threadParam();
                        fStreamArr[iCnt] = new FileStream(m_StrFileName, FileMode.Open, FileAccess.Read, FileShare.Read);    
                        doneEvent[iCnt] = new ManualResetEvent(false);
                        progressEvent[iCnt] = new ManualResetEvent(false);
                        threadParamObj.fstream = fStreamArr[iCnt];
                        threadParamObj.doneEvent = doneEvent[iCnt];
                        threadParamObj.progressEvent = progressEvent[iCnt];

                        // Only the last worker ends at the file size, so it also covers the
                        // remainder. The other workers end exactly where the next one starts.
                        if (iCnt == m_iNoOfThreads - 1)
                        {
                            threadParamObj.startPos = iCnt * iBytesPerThread;
                            threadParamObj.endPos = m_fileSize;
                        }
                        else
                        {
                            threadParamObj.startPos = iCnt * iBytesPerThread;
                            threadParamObj.endPos = (iCnt + 1) * iBytesPerThread;
                        }

                        // Each worker reads through its own stream, so seeking in one range never
                        // moves another worker's file position.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(findObjectsMarkerThread), threadParamObj);
                        
                    }
                    catch (Exception)
                    {
                        // Setting the done event when a worker could not be set up keeps WaitAll
                        // from waiting on a worker that never started.
                        doneEvent[iCnt].Set();
                    }
                }

                // Blocks the calling thread until all three done events are set.
                WaitHandle.WaitAll(doneEvent);

                // The 50% callback is raised under lock(this), the same object a worker would lock
                // on if it also reports progress.
                lock (this)
                {
                    if (m_OnItemFound != null)
                        m_OnItemFound(50, 0);
                }

                // The per-worker streams are closed only after WaitAll, when no worker is still
                // reading. Close errors are ignored.
                for (int iCnt = 0; iCnt < m_iNoOfThreads; iCnt++)
                {
                    try
                    {
                        if (fStreamArr[iCnt] != null)
                            fStreamArr[iCnt].Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                // Worker failures don't change the result. Only an exception in this method's own
                // setup returns false.
                return true;

            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
                return false;
            }
        }

        #endregion

        #region Get All Folders

        /// <summary>
        /// Returns the same array the reader holds, not a copy. It is null after Close and until
        /// fastScan builds it.
        /// </summary>
        public Folder[] GetAllFolders()
        {
            Folder[] folderObjArr = null;

            if (m_FolderObj != null)
            {
                folderObjArr = m_FolderObj;
            }

            return folderObjArr;
        }
        #endregion

        #region Get IPM Root Folder

        /// <summary>
        /// Searches the folder table for the row whose "Folder ID" string is "290" (0x122) and
        /// returns the Folder at the same index. If the column holds a non-string value, the cast
        /// throws; that is logged and the method returns false with a null folder.
        /// </summary>
        public override bool GetIPMRoot(out Folder p_IPMRootObj)
        {
            p_IPMRootObj = null;

            try
            {
                if (m_dTblFolders != null && m_dTblFolders.Rows.Count > 0)
                {
                    for (int iCnt = 0; iCnt < m_dTblFolders.Rows.Count; iCnt++)
                    {
                        if (m_dTblFolders.Rows[iCnt]["Folder ID"] != System.DBNull.Value &&  (string)m_dTblFolders.Rows[iCnt]["Folder ID"] == "290")
                        {
                            p_IPMRootObj = (Folder)m_FolderObj[iCnt];
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
            }

            return false;
        }

        #endregion

        #region Get Folder By Folder Path

        /// <summary>
        /// Returns the first folder whose "Absolute Path" equals the given path by exact,
        /// case-sensitive string comparison. Rows with a null path are skipped. No match, or an
        /// error, returns false with a null folder.
        /// </summary>
        public bool GetFolderByFolderPath(out Folder p_FolderObj, string p_strFolderPath)
        {
            p_FolderObj = null;

            try
            {
                if (m_dTblFolders != null && m_dTblFolders.Rows.Count > 0)
                {
                    for (int iCnt = 0; iCnt < m_dTblFolders.Rows.Count; iCnt++)
                    {
                        if (m_dTblFolders.Rows[iCnt]["Absolute Path"] != System.DBNull.Value &&
                             (string)m_dTblFolders.Rows[iCnt]["Absolute Path"] == p_strFolderPath)
                        {
                            p_FolderObj = (Folder)m_FolderObj[iCnt];
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
            }

            return false;
        }
        #endregion

        #region Get All Records from MessageStore

        /// <summary>
        /// Filters the given contact table in one of three modes: all-field text, first-name
        /// initials, or everything for "#ALL#". Matches come back sorted by First Name ascending,
        /// in a table with the same columns. If neither filter is given, or both are given and
        /// neither is "#ALL#", it returns an empty table with no columns. An exception while
        /// selecting returns null.
        /// </summary>
        public DataTable GetContacts(string p_strFirstNameFilter, string p_strAllFieldFilter, DataTable m_dTblObj)
        {
            string strFilter = string.Empty; DataTable dTblReturn = new DataTable();
            // All-field mode applies only when the first-name filter is empty. The text is escaped
            // once, then matched as a substring in each listed column and joined with OR.
            if ((p_strFirstNameFilter == null || p_strFirstNameFilter == string.Empty) && (p_strAllFieldFilter !=null && p_strAllFieldFilter !=string.Empty) && (p_strAllFieldFilter != "#ALL#"))
            {
                //looking only for all field filter
                p_strAllFieldFilter = escapeFilterValue(p_strAllFieldFilter);
                strFilter = "[First Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Title] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[First Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Nickname] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Job Title] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Profession] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Company Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Department] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Manager Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Assistant Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Business Postal Code] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Home Postal Code] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Other Postal Code] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Business Telephone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Business Phone2] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Assistant Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Company Main Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Home Telephone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Home Phone2] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Mobile Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Car Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Radio Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Pager Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Callback Telephone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Telex Number] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[TTY/TDD Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[ISDN Number] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Other Phone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Primary Telephone] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Business Fax] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Home Fax] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Email Address 1 Address] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Ftp Site] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Business Home Page] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Personal Home Page] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Folder Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Sender Structure Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Sender Access Method] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Sender Address] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Second Sender Structure Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Second Sender Access Method] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Second Sender Address] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Creation Date] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Modification Date] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Contact Account Name] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Anniversary] LIKE '%" + p_strAllFieldFilter + "%' OR ";
                strFilter += "[Birthday] LIKE '%" + p_strAllFieldFilter + "%'";
            }
            else if (p_strFirstNameFilter != null && p_strFirstNameFilter != string.Empty && (p_strAllFieldFilter ==null || p_strAllFieldFilter == String.Empty) && (p_strFirstNameFilter != "#ALL#"))
            {
                //looking only for first name
                char[] arrFirstnameChars = p_strFirstNameFilter.ToCharArray();

                // Each character of the first-name filter becomes its own prefix test. Example:
                // "ab" gives "[First Name] LIKE 'a%' OR [First Name] LIKE 'b%'", which matches
                // names starting with either letter.
                for (int iCnt = 0; iCnt < arrFirstnameChars.Length; iCnt++)
                {
                    strFilter = strFilter + "[First Name] LIKE '" + escapeFilterValue(arrFirstnameChars[iCnt].ToString()) + "%'";
                    if (iCnt < (arrFirstnameChars.Length - 1))
                        strFilter = strFilter + " OR ";
                }
            }
            else if ( p_strFirstNameFilter == "#ALL#" || p_strAllFieldFilter == "#ALL#")
            {
                // An empty filter expression makes DataTable.Select return every row.
                strFilter = "";
            }
            else
            {
                // The returned table has no columns, not even the source table's schema.
                return dTblReturn;
            }

            try
            {
                dTblReturn = new DataTable();
                if (m_dTblObj != null)
                    dTblReturn = m_dTblObj.Clone();

                dTblReturn.Rows.Clear();

                if (m_dTblObj != null && m_dTblObj.Rows != null)
                {
                    // Sorting is done by Select itself. ImportRow then copies each row, in that
                    // order, into the cloned table.
                    DataRow[] orderedRows = m_dTblObj.Select(strFilter, "[First Name] ASC");
                    foreach (DataRow row in orderedRows)
                    {
                        dTblReturn.ImportRow(row);
                    }
                }

            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
                dTblReturn = null;            
            }

            return dTblReturn;
        }

        /// <summary>
        /// Escapes a value for a DataTable LIKE expression. A single quote is doubled, and the
        /// wildcard and bracket characters [, ], * and % are each wrapped in brackets so they match
        /// literally. Example: "O'Neil 50%" becomes "O''Neil 50[%]". A null input returns null.
        /// </summary>
        private static string escapeFilterValue(string strValue)
        {
            if (strValue == null)
                return strValue;

            StringBuilder sbValue = new StringBuilder();
            foreach (char chValue in strValue)
            {
                if (chValue == '\'')
                    sbValue.Append("''");
                else if (chValue == '[' || chValue == ']' || chValue == '*' || chValue == '%')
                    sbValue.Append('[').Append(chValue).Append(']');
                else
                    sbValue.Append(chValue);
            }

            return sbValue.ToString();
        }
        #endregion

        #region Get Emails

        /// <summary>
        /// Returns a table with m_dTblEmail's columns and no rows. m_dTblEmail must not be null;
        /// Close always leaves it as an empty table.
        /// </summary>
        public DataTable GetEmails(string strFilter)
        {
            if (strFilter == null || strFilter == string.Empty || strFilter == "ALL")
            {
                strFilter = "";
            }

            DataTable dTblReturn = new DataTable();
            dTblReturn = m_dTblEmail.Clone();
            dTblReturn.Rows.Clear();

            return dTblReturn;
        }

        #endregion

        #region Advance Settings

        /// <summary>
        /// Serializes the passed settings when their strTempDirPath is non-null; otherwise it
        /// serializes the reader's current AdvSettingsObj. Returns false only when serialization
        /// reports failure. Exceptions, including one from a null advSet, are logged and the method
        /// still returns true.
        /// </summary>
        public bool SaveAdvanceSettings(AdvSettings advSet)
        {
            try
            {
                AdvSettings advSetObj = AdvSettingsObj;

                if (advSet.strTempDirPath != null)
                {
                    advSetObj = advSet;
                }

                if (serializeAdvanceSetting(advSetObj) == false)
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal(exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }

            return true;
        }

        #endregion

        #endregion
    }
}

/*
 * Reads node blocks from an index-addressed container file into MessageItem objects and turns them
 * into lookup tables and DataTables. readNameToIDMapping resolves a descriptor's data block and
 * sub-node list block through the shared PSTReaderManager.m_uniqueIndexDictList. It then decodes
 * fixed 8-byte entries into the shared m_IDToNameDictList. readDescBlock chooses a block reader
 * from the encryption code that getEncryptionType reports. readListBlock walks sub-nodes and sorts
 * them into attachment and recipient tables, embedded-message nodes, attachment objects (read
 * recursively through readAttachmentObject) and direct data. The desc block must be read before
 * the list block, because the list reader depends on the encryption code the desc read stores on
 * the item.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PrinoVex.Recovery.Email
  {
    public partial class PSTReader64Bit : PSTReaderManager
      {
        /// <summary>
        /// Builds the name-to-ID map from one descriptor node and returns true only when the map
        /// was decoded. The data block is decoded first. The list block is optional and is read
        /// only when the descriptor has a non-zero list ID. Among the decoded items, exactly one
        /// item of type 0x0003 (an entry array) and one of type 0x0004 (a name blob) must exist.
        /// Each 8-byte entry in the array is added to PSTReaderManager.m_IDToNameDictList under its
        /// mapped ID, and the first entry for a given ID is kept. Every failure path returns false,
        /// and exceptions are logged before returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readNameToIDMapping( ref BTreeDescLeafNode p_contactObj )
          {
            MessageItem tempTblObj = null;
            BTreeIndexLeafNode tempDBTIndexLeaf = null,tempBTIndexLeafList = null;
            MessageItem.listdata listdataObj;
            NameToIDEntry nameToIDEntryObjtemp;
            byte[] tGUIDBytesArr = null;
            byte[] strNameRawBytes = null;
            Stream tmpGuidStream = null;
            BinaryReader tmpGuidStrmReader = null;
            Stream tmpNameIDStrm = null;
            BinaryReader tmpNameIDStrmReader = null;
            int tGuidItemCnt = 0;
            int strNameItemCnt = 0;
            int iGuidRowIndex = 0;
            int iNameRowIndex = 0;
            int iTotayRowCnt = 0;
            long lTmpDescNID = 0;
            long lTmpListNID = 0;
            // Reused as the output slot of getItemValue for both item types, then cast to byte[].
            object cellValue = new object();
            try
              {
                // Both IDs are keys into the shared index dictionary, and 0 means the block is
                // absent.
                lTmpDescNID = p_contactObj.DescID;
                lTmpListNID = p_contactObj.ListID;
                tempTblObj = new MessageItem();
                tGUIDBytesArr = new byte[ 0 ];
                strNameRawBytes = new byte[ 0 ];
                // The descriptor block must exist in the index and end inside the file. For
                // example, Offset 0x1000 with Size 0x200 needs a file of at least 0x1200 bytes. A
                // missing or truncated data block fails the whole mapping.
                if(
                    lTmpDescNID > 0
                 && PSTReaderManager.m_uniqueIndexDictList.TryGetValue( lTmpDescNID , out tempDBTIndexLeaf )
                 && ( !( tempDBTIndexLeaf.Offset + tempDBTIndexLeaf.Size > PSTReaderManager.m_fileStream.Length ) )
                   )
                  {
                    // readDescBlock's second argument receives the encryption code from
                    // getEncryptionType, so after this call iNameRowIndex holds that code. It is
                    // not a row index.
                    if( !readDescBlock( ref iGuidRowIndex , ref iNameRowIndex , ref tempDBTIndexLeaf , ref tempTblObj ) )
                      {
                        return false;
                      }
                    // Stored on the item so that readListBlock can choose how to read attachment
                    // objects. It is also handed to readListBlock below as its encryption
                    // argument.
                    tempTblObj.EnryptionType = iNameRowIndex;
                  }
                else
                    return false;

                // The list block gets the same bounds check as the data block.
                if(
                    lTmpListNID > 0
                 && PSTReaderManager.m_uniqueIndexDictList.TryGetValue( lTmpListNID , out tempBTIndexLeafList )
                 && ( !( tempBTIndexLeafList.Offset + tempBTIndexLeafList.Size > PSTReaderManager.m_fileStream.Length ) )
                   )
                  {
                    tempTblObj.ListDNodesItemsData = new LeafNodeDictionary<long , MessageItem.ListDNodeItem>();
                    if( !readListBlock( ref iNameRowIndex , ref tempBTIndexLeafList , ref tempTblObj ) )
                      {
                        return false;
                      }
                  }
                else
                  {
                    // A list ID of 0 only means there are no sub-nodes, so decoding continues. A
                    // non-zero ID that cannot be resolved or lies past the end of the file fails
                    // the mapping.
                    if( lTmpListNID != 0 )
                      {
                        return false;
                      }
                  }
                // If several items of the same type occur, the last value is kept, but the
                // counters record the duplicates. The check below then rejects the input.
                foreach( MessageItem.listdata listDobj in tempTblObj.DataItems )
                  {
                    listdataObj = listDobj;
                    if( listdataObj.ItemType == 0x0003 )
                      {
                        getItemValue( ref tempTblObj , ref listdataObj , ref cellValue );
                        tGUIDBytesArr = ( byte[] )cellValue;
                        tGuidItemCnt++;
                      }
                    if( listdataObj.ItemType == 0x0004 )
                      {
                        getItemValue( ref tempTblObj , ref listdataObj , ref cellValue );
                        strNameRawBytes = ( byte[] )cellValue;
                        strNameItemCnt++;
                      }
                  }
                // The entry array must hold at least one 8-byte entry and the name blob at least
                // one byte. Each of the two item types must have appeared exactly once.
                if(
                    tGUIDBytesArr != null
                 && strNameRawBytes != null
                 && tGUIDBytesArr.Length >= 8
                 && strNameRawBytes.Length >= 1
                 && tGuidItemCnt == 1
                 && strNameItemCnt == 1
                   )
                  {
                    // An array whose length is not a whole number of 8-byte entries falls through
                    // and returns false without adding anything.
                    if( tGUIDBytesArr.Length % 8 == 0 )
                      {
                        // For example, a 48-byte array gives 6 entries.
                        iTotayRowCnt = tGUIDBytesArr.Length / 8;
                        tmpGuidStream = new MemoryStream( tGUIDBytesArr );
                        tmpGuidStrmReader = new BinaryReader( tmpGuidStream );
                        tmpNameIDStrm = new MemoryStream( strNameRawBytes );
                        tmpNameIDStrmReader = new BinaryReader( tmpNameIDStrm );
                        // The two readers move independently. The entry reader advances 8 bytes
                        // per entry, and the name reader is repositioned for each named entry.
                        tmpGuidStream.Position = 0;
                        tmpNameIDStrm.Position = 0;
                        for( int iTmpCntTmp = 0 ; iTmpCntTmp < iTotayRowCnt ; iTmpCntTmp++ )
                          {
                            nameToIDEntryObjtemp = new NameToIDEntry();
                            NameToIDEntry nameToIDEntryObj = new NameToIDEntry();
                            // Entry layout is a 2-byte field, then 2 skipped bytes, then a 2-byte
                            // type, then a 2-byte index. Together these use exactly the 8 bytes of
                            // the entry.
                            nameToIDEntryObj.iExtended = ( tmpGuidStrmReader.ReadUInt16() & 0xffff );
                            tmpGuidStream.Position = tmpGuidStream.Position + 2;
                            nameToIDEntryObj.iType = ( tmpGuidStrmReader.ReadUInt16() & 0xffff );
                            // The stored index is offset by 0x8000 to form the map key. For
                            // example, a raw index of 0x0005 becomes key 0x8005.
                            nameToIDEntryObj.iMap = ( ( tmpGuidStrmReader.ReadUInt16() & 0xffff ) + 0x8000 );
                            // When bit 0 of the type is set, the first field is a byte offset into
                            // the name blob. Otherwise it is the numeric value itself.
                            if( ( nameToIDEntryObj.iType & 0x01 ) == 0x01 )
                              {
                                int iLengthTmp = 0;
                                // The 4-byte length prefix is read only if it lies wholly inside
                                // the blob. Because the comparison is strict, offset 16 in a
                                // 20-byte blob is rejected and the length stays 0.
                                if(
                                    ( nameToIDEntryObj.iExtended >= 0 )
                                 && ( nameToIDEntryObj.iExtended + 4 < strNameRawBytes.Length )
                                   )
                                  {
                                    tmpNameIDStrm.Position = nameToIDEntryObj.iExtended;
                                    iLengthTmp = tmpNameIDStrmReader.ReadInt32();
                                  }
                                // The string must fit after its prefix. For example, offset 0x10
                                // with length 0x0C in a blob of at least 0x20 bytes reads 12 bytes
                                // starting at 0x14. If this check fails, data is left unset.
                                if(
                                    ( iLengthTmp > 0 )
                                 && ( nameToIDEntryObj.iExtended >= 0 )
                                 && ( nameToIDEntryObj.iExtended + iLengthTmp + 4 <= strNameRawBytes.Length )
                                   )
                                  {
                                    nameToIDEntryObj.data = string.Empty;
                                    nameToIDEntryObj.iValue = -1;
                                    // The name is UTF-16 little-endian, so 12 bytes give 6
                                    // characters. iValue is set to -1 to mark the entry as a named
                                    // one.
                                    nameToIDEntryObj.data = System.Text.Encoding.Unicode.GetString( strNameRawBytes,nameToIDEntryObj.iExtended+4 , iLengthTmp );
                                  }
                              }
                            else
                              {
                                // Numeric entries keep the first field as their value and have no
                                // string data.
                                nameToIDEntryObj.iValue = nameToIDEntryObj.iExtended;
                              }
                            // The dictionary is shared and static, so entries from an earlier call
                            // are never overwritten.
                            if( !PSTReaderManager.m_IDToNameDictList.TryGetValue( nameToIDEntryObj.iMap , out nameToIDEntryObjtemp ) )
                              {
                                PSTReaderManager.m_IDToNameDictList.Add( nameToIDEntryObj.iMap , nameToIDEntryObj );
                              }
                          }
                        // The diagnostic dump is wrapped in its own try so that any I/O error is
                        // ignored and the method still returns true.
                        try
                          {
                            // The dump is written only when a fixed diagnostics folder already
                            // exists. It overwrites the CSV with every entry in the shared map,
                            // including entries from earlier calls.
                            if( System.IO.Directory.Exists( @"c:\Prinovex-Debug-Point-AddressBook" ) )
                              {
                                FileInfo filIDMap = new System.IO.FileInfo( @"c:\Prinovex-Debug-Point-AddressBook\Name-To-ID mapping.csv" );
                                StreamWriter swmIDMap = filIDMap.CreateText();
                                swmIDMap.WriteLine( "Name-To-ID mapping" );
                                swmIDMap.WriteLine( "Sr. No,ID,Map,Type,Data/Value" );
                                int iCounterForRows = 0;
                                foreach( KeyValuePair<int , NameToIDEntry> KVPair in PSTReaderManager.m_IDToNameDictList )
                                  {
                                    // Named entries print their string, and numeric entries print
                                    // their value in hex. ID, map and type are also written in
                                    // lowercase hex.
                                    if( KVPair.Value.data != null )
                                        swmIDMap.WriteLine( "{0},{1},{2},{3},{4}" , ++iCounterForRows , KVPair.Value.iExtended.ToString( "x" ) , KVPair.Value.iMap.ToString( "x" ) , KVPair.Value.iType.ToString( "x" ) , KVPair.Value.data );
                                    else
                                        swmIDMap.WriteLine( "{0},{1},{2},{3},{4}" , ++iCounterForRows , KVPair.Value.iExtended.ToString( "x" ) , KVPair.Value.iMap.ToString( "x" ) , KVPair.Value.iType.ToString( "x" ) , KVPair.Value.iValue.ToString( "x" ) );
                                   }
                                if( swmIDMap != null )
                                    swmIDMap.Close();
                                swmIDMap = null;
                                filIDMap = null;
                              }
                          }
                        catch( Exception exp ) { }
                        // Success is reported only after the whole entry array has been walked.
                        return true;
                      }
                  }
              }
            catch( Exception exp )
              {
                // The exception is logged, and control falls through to the shared false return.
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return false;
          }

        /// <summary>
        /// Replaces the shared email table with a new empty table named "Email". It returns false
        /// only if that construction throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool initMailTable()
          {
            try
              {
                // A newly created table has no columns or rows, so the following Clear calls leave
                // it unchanged.
                PSTReaderManager.m_dTblEmail = new DataTable( "Email" );
                PSTReaderManager.m_dTblEmail.Columns.Clear();
                PSTReaderManager.m_dTblEmail.Rows.Clear();
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return false;
          }

        /// <summary>
        /// Decodes a data block into p_contItemObj's page lists by choosing a reader from the
        /// encryption code. getEncryptionType writes that code into p_iEncryption, and callers read
        /// it back through the ref parameter. Codes 4 and 3 go to the XX and X readers, 0, 1 and 2
        /// to the BC readers, and 8, 9 and 10 to the 7C readers. Any other code returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readDescBlock( ref int p_iMailItemType , ref int p_iEncryption , ref BTreeIndexLeafNode p_IndexNodeObj , ref MessageItem p_contItemObj )
          {
            try
              {
                bool bRet = true;
                // If the code cannot be determined, the result is already false, but the dispatch
                // below still runs on whatever value p_iEncryption holds.
                if( !getEncryptionType( ref p_iEncryption , ref p_IndexNodeObj ) )
                  {
                    bRet = false;
                  }
                // Each branch only lowers bRet on failure, so the return value reflects both the
                // code lookup and the chosen reader.
                if( p_iEncryption == 4 )
                  {
                    if( !readXXBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                      {
                        bRet = false;
                      }
                  }
                else
                    if( p_iEncryption == 3 )
                    {
                      if( !readXBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                        {
                          bRet = false;
                        }
                    }
                  else
                      if( p_iEncryption == 0 )
                      {
                        if( !readNormalBCBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                          {
                            bRet = false;
                          }
                      }
                    else
                        if( p_iEncryption == 1 )
                        {
                          if( !readCompressibleBCBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                            {
                              bRet = false;
                            }
                        }
                      else
                          if( p_iEncryption == 2 )
                          {
                            if( !readStrongBCBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                              {
                                bRet = false;
                              }
                          }
                        else
                          if( p_iEncryption == 8 )
                          {
                            if( !readNormal7CBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                              {
                                bRet = false;
                              }
                          }
                        else
                          if( p_iEncryption == 9 )
                          {
                            if( !readCompressible7CBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                              {
                                bRet = false;
                              }
                          }
                        else
                          if( p_iEncryption == 10 )
                          {
                            if( !readStrong7CBlock( ref p_iMailItemType , ref p_IndexNodeObj , ref p_contItemObj ) )
                              {
                                bRet = false;
                              }
                          }
                        else
                          {
                            // An unrecognised encryption code leaves the item undecoded and fails
                            // the block.
                            bRet = false;
                          }
                return bRet;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return false;
          }

        /// <summary>
        /// Decodes the node page with mode 10 into a new ByteArrPages list, then parses page
        /// metadata from page 0 into a new PDataPages list. Unlike the normal BC reader, it reads
        /// no mapping record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readStrong7CBlock( ref int p_iMailItemType , ref BTreeIndexLeafNode p_IndexNodeObj , ref MessageItem p_contItemObj )
          {
            try
              {
                // The page list is recreated before decoding, so a reused MessageItem starts with
                // no pages from an earlier block.
                p_contItemObj.ByteArrPages = new ArrayList();
                if( !decryptNodePage( 10 , p_IndexNodeObj , ref p_contItemObj ) )
                    return false;
                p_contItemObj.PDataPages = new ArrayList();
                // readPageMetaData reads from ByteArrPages, so it must run after decryptNodePage
                // has filled that list.
                if( !readPageMetaData( 0 , ref p_contItemObj ) )
                    return false;
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
                return false;
              }
          }

        /// <summary>
        /// Same sequence as readStrong7CBlock but with decode mode 9. Any failure or exception
        /// returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readCompressible7CBlock( ref int p_iMailItemType , ref BTreeIndexLeafNode p_IndexNodeObj , ref MessageItem p_contItemObj )
          {
            try
              {
                p_contItemObj.ByteArrPages = new ArrayList();
                if( !decryptNodePage( 9 , p_IndexNodeObj , ref p_contItemObj ) )
                    return false;
                p_contItemObj.PDataPages = new ArrayList();
                if( !readPageMetaData( 0 , ref p_contItemObj ) )
                    return false;
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
                return false;
              }
          }

        /// <summary>
        /// Same sequence as readStrong7CBlock but with decode mode 8. Any failure or exception
        /// returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readNormal7CBlock( ref int p_iMailItemType , ref BTreeIndexLeafNode p_IndexNodeObj , ref MessageItem p_contItemObj )
          {
            try
              {
                p_contItemObj.ByteArrPages = new ArrayList();
                if( !decryptNodePage( 8 , p_IndexNodeObj , ref p_contItemObj ) )
                    return false;
                p_contItemObj.PDataPages = new ArrayList();
                if( !readPageMetaData( 0 , ref p_contItemObj ) )
                    return false;
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
                return false;
              }
          }

        /// <summary>
        /// Decodes with mode 0, parses page metadata from page 0, and then reads the mapping
        /// record. The mapping record is what writes the item type back through p_iMailItemType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readNormalBCBlock( ref int p_iMailItemType , ref BTreeIndexLeafNode p_tempDNode , ref MessageItem p_tempTblObj )
          {
            try
              {
                p_tempTblObj.ByteArrPages = new ArrayList();
                if( !decryptNodePage( 0 , p_tempDNode , ref p_tempTblObj ) )
                    return false;
                p_tempTblObj.PDataPages = new ArrayList();
                if( !readPageMetaData( 0 , ref p_tempTblObj ) )
                    return false;
                // The mapping record depends on the parsed pages, so it has to come last.
                if( !readMappingRecord( ref p_iMailItemType , ref p_tempTblObj ) )
                    return false;
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return false;
          }

        /// <summary>
        /// Reads a sub-node list block and sorts its sub-nodes by the low 5 bits of their IDs. The
        /// first 0x11 fills the attachment table, the first 0x12 fills the recipient table, 0x04
        /// records an embedded-message node, 0x05 reads an attachment object recursively, and 0x1f
        /// reads direct data. It then builds one attachmentObjectTable row per attachment object.
        /// Any other header, or any exception, returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readListBlock( ref int p_iEncryption , ref BTreeIndexLeafNode p_LIDNode , ref MessageItem p_contTblObj )
          {
            int iType,iFrieClst1,iLevel,iick,iListID;
            try
              {
                p_contTblObj.ListDNodesItemsData = new LeafNodeDictionary<long , MessageItem.ListDNodeItem>();
                // The first two single-byte reads are discarded, and the stream is rewound so the
                // header can be read again as 16-bit fields.
                PSTReaderManager.m_fileStream.Seek( p_LIDNode.Offset , System.IO.SeekOrigin.Begin );
                iType = PSTReaderManager.m_BinaryReader.ReadByte() & 0xff;
                iFrieClst1 = PSTReaderManager.m_BinaryReader.ReadByte() & 0xff;
                PSTReaderManager.m_fileStream.Seek( p_LIDNode.Offset , System.IO.SeekOrigin.Begin );
                // The shared reader is used, so the stream position has to be set here and cannot
                // be assumed from an earlier call.
                iType = PSTReaderManager.m_BinaryReader.ReadUInt16() & 0xffff;
                iLevel = PSTReaderManager.m_BinaryReader.ReadUInt16() & 0xffff;
                // readPadding supplies the value that must be 0 for the block to be accepted.
                iListID = readPadding(PSTReaderManager.m_BinaryReader);
                // Type 0x0102 with a level from 1 to 0x1FE is handled as an intermediate block,
                // and type 0x0002 with a level from 1 to 0x153 as a leaf block. For example, a
                // header of 0x0002 with level 3 goes to the leaf reader.
                if(
                   ( iType == 0x0102 )
                && ( iListID == 0 )
                && ( iLevel > 0 )
                && ( iLevel < 0x1ff )
                  )
                  {
                    // The result of this call is not checked, and sub-node processing continues
                    // with whatever SLNodes were filled.
                    readSubnodeIntermediateBlock( ref p_LIDNode , ref p_contTblObj );
                  }
                else
                  if(
                     ( iType == 0x0002 )
                  && ( iListID == 0 )
                  && ( iLevel > 0 )
                  && ( iLevel < 0x154 )
                    )
                    {
                      readSubnodeLeafBlock( ref p_LIDNode , ref p_contTblObj );
                    }
                  else
                      return false;

                // iick holds the low 5 bits of each sub-node ID and is recomputed for every
                // sub-node.
                iick = 0;
                if( p_contTblObj.SLNodes != null )
                  {
                    foreach( SubnodeLeafEntry subNode in p_contTblObj.SLNodes )
                      {
                        iick = 0;
                        // For example, ID 0x8025 gives 0x8025 & 0x1F = 0x05, so the sub-node is
                        // read as an attachment object.
                        iick = ( int )( subNode.Id & 0x1f );
                        // Only the first sub-node of each table kind is read. Later 0x11 or 0x12
                        // sub-nodes match no branch and are skipped.
                        if(
                            ( iick == 0x11 )
                         && ( p_contTblObj.attachmentTable == null )
                           )
                          {
                            readTableContext( p_iEncryption , subNode , out p_contTblObj.attachmentTable );
                            continue;
                          }
                        if(
                            ( iick == 0x12 )
                         && ( p_contTblObj.recipientTable == null )
                           )
                          {
                            readTableContext( p_iEncryption , subNode , out p_contTblObj.recipientTable );
                            continue;
                          }
                        // The node is copied into a descriptor so that it can be read later as a
                        // separate message. No data is read now.
                        if( iick == 0x04 )
                          {
                            BTreeDescLeafNode tempDNode = new BTreeDescLeafNode();
                            tempDNode.Id = subNode.Id;
                            tempDNode.DescID = subNode.DescID;
                            tempDNode.ListID = subNode.ListID;
                            if( null == p_contTblObj.m_dictEmbeddedMessagesNodes )
                                p_contTblObj.m_dictEmbeddedMessagesNodes = new Dictionary<long , BTreeDescLeafNode>();
                            // Dictionary.Add throws if the same ID appears twice. The outer catch
                            // then logs the exception and the method returns false.
                            p_contTblObj.m_dictEmbeddedMessagesNodes.Add( tempDNode.Id , tempDNode );
                            continue;
                          }
                        // Attachment objects keep the parent's encryption code if it is 0, 1, 2,
                        // 8, 9 or 10, and otherwise use 1. readDescBlock still overwrites this
                        // with the code found in the attachment's own block.
                        if( iick == 0x05 )
                          {
                            iType = 1;
                            if(
                               ( p_contTblObj.EnryptionType == 0 )
                            || ( p_contTblObj.EnryptionType == 1 )
                            || ( p_contTblObj.EnryptionType == 2 )
                            || ( p_contTblObj.EnryptionType == 8 )
                            || ( p_contTblObj.EnryptionType == 9 )
                            || ( p_contTblObj.EnryptionType == 10 )
                              )
                              {
                                iType = p_contTblObj.EnryptionType;
                              }
                            MessageItem attachContObj = null;
                            attachContObj = new MessageItem();
                            // The attachment is read into a fresh item, which readAttachmentObject
                            // also adds to this item's ListDNodesItemsData under the sub-node ID.
                            readAttachmentObject( iType , ref p_contTblObj , subNode , ref attachContObj );
                            if(
                                attachContObj != null
                             && attachContObj.m_dictEmbeddedMessagesNodes != null
                             && attachContObj.m_dictEmbeddedMessagesNodes.Count > 0
                               )
                              {
                                if( null == p_contTblObj.m_dictEmbeddedMessagesNodes )
                                    p_contTblObj.m_dictEmbeddedMessagesNodes = new Dictionary<long , BTreeDescLeafNode>();
                                // Embedded-message nodes found inside the attachment are lifted
                                // into the parent. The existing entry wins when IDs collide, so
                                // the merge cannot throw.
                                foreach( KeyValuePair<long , BTreeDescLeafNode> item in attachContObj.m_dictEmbeddedMessagesNodes )
                                  {
                                    BTreeDescLeafNode bObj = null;
                                    if( !p_contTblObj.m_dictEmbeddedMessagesNodes.TryGetValue( item.Key , out bObj ) )
                                      {
                                        p_contTblObj.m_dictEmbeddedMessagesNodes.Add( item.Key , item.Value );
                                      }
                                  }
                              }
                          }
                        else if( iick == 0x1f )
                          {
                            // Direct data sub-nodes are decoded with the list's encryption
                            // argument, not the item's stored code.
                            readLTPDirectData( p_iEncryption , ref p_contTblObj , subNode );
                          }
                      }
                  }

                // An existing table is reused, so columns and rows accumulate across calls for the
                // same item.
                if( p_contTblObj.attachmentObjectTable == null )
                    p_contTblObj.attachmentObjectTable = new DataTable();
                DataTable dtl = p_contTblObj.attachmentObjectTable;
                if( p_contTblObj.ListDNodesItemsData != null )
                  {
                    foreach( KeyValuePair<long , MessageItem.ListDNodeItem> objItmDataPrsTmp in p_contTblObj.ListDNodesItemsData )
                      {
                        MessageItem.ListDNodeItem DItemObj = objItmDataPrsTmp.Value;
                        // Only entries added by readAttachmentObject have the 0x05 low bits, so
                        // each attachment object yields exactly one row.
                        if( ( objItmDataPrsTmp.Key & 0x1f ) == 0x05 )
                          {
                            MessageItem iDNode = DItemObj.ContDNode;
                            string ItemValueStr = string.Empty;
                            string cStr = string.Empty;
                            object oJustObj = new object();
                            DataRow drow = dtl.NewRow();
                            DataColumn dc = new DataColumn();
                            MessageItem.listdata listdataobj = new MessageItem.listdata();
                            dc = new DataColumn();
                            drow = dtl.NewRow();
                            string StrKeyToAdd = string.Empty;
                            foreach( object objot in iDNode.DataItems )
                              {
                                try
                                  {
                                    ItemValueStr = string.Empty;
                                    cStr = string.Empty;
                                    listdataobj = ( MessageItem.listdata )objot;
                                    // The column key is the item type and reference type in
                                    // 4-digit hex. For example, 0x3701 with 0x0102 becomes
                                    // "3701,0102".
                                    StrKeyToAdd = listdataobj.ItemType.ToString( "x4" ) + "," + listdataobj.RefType.ToString( "x4" );
                                    // Reference type 0x102 columns hold byte[] and all other
                                    // columns hold strings. A column is created the first time its
                                    // key appears in any attachment.
                                    if( dtl.Columns.IndexOf( StrKeyToAdd ) == -1 && listdataobj.RefType != 0x102 )
                                      {
                                        dtl.Columns.Add( StrKeyToAdd , typeof( string ) );
                                      }
                                    else
                                      if( dtl.Columns.IndexOf( StrKeyToAdd ) == -1 && listdataobj.RefType == 0x102 )
                                        {
                                          dtl.Columns.Add( StrKeyToAdd , typeof( byte[] ) );
                                        }

                                    // After the adds above the column always exists, so every
                                    // property gets a value unless it throws.
                                    if( dtl.Columns.IndexOf( StrKeyToAdd ) != -1 )
                                      {
                                        if( listdataobj.RefType == 0x102 )
                                          {
                                            // Binary values are looked up first among the
                                            // attachment's own sub-nodes, using the item's
                                            // reference value as the key.
                                            int refValue = listdataobj.RefValue;
                                            MessageItem.ListDNodeItem PsTMItmaMPRefnew;
                                            if(
                                                ( iDNode.ListDNodesItemsData != null )
                                             && iDNode.ListDNodesItemsData.TryGetValue( refValue , out PsTMItmaMPRefnew )
                                               )
                                              {
                                                if( PsTMItmaMPRefnew.RawData != null )
                                                    drow[ StrKeyToAdd ] = PsTMItmaMPRefnew.RawData;
                                              }
                                            else
                                              {
                                                // When no sub-node matches, the value is read inline
                                                // through getItemValue and stored as a byte array.
                                                this.getItemValue( ref iDNode , ref listdataobj , ref oJustObj );
                                                byte[] byArrTemp1 = ( byte[] )oJustObj;
                                                drow[ StrKeyToAdd ] = byArrTemp1;
                                              }
                                          }
                                        else
                                          {
                                            // Non-binary values are expected from getItemValue as
                                            // a string. A cast failure is swallowed by the catch,
                                            // so only that cell is left empty.
                                            this.getItemValue( ref iDNode , ref listdataobj , ref oJustObj );
                                            cStr = ( string )oJustObj;
                                            drow[ StrKeyToAdd ] = cStr;
                                          }
                                      }
                                  }
                                catch( Exception exp )
                                  {

                                  }
                              }
                            // The row is added even when some or all of its cells failed to read.
                            dtl.Rows.Add( drow );
                          }
                      }
                  }
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return false;
          }

        /// <summary>
        /// Reads one attachment sub-node into p_attachItemObj by decoding its data block and then
        /// its list block. It then registers the result in the parent's ListDNodesItemsData under
        /// the sub-node ID, which is where readListBlock later finds it to build attachment rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private bool readAttachmentObject( int iEncryptionType , ref MessageItem p_contTblObj , SubnodeLeafEntry childNode , ref MessageItem p_attachItemObj )
          {
            // A null target is replaced so that later steps can always write into an item.
            if( null == p_attachItemObj )
                p_attachItemObj = new MessageItem();
            try
              {
                BTreeIndexLeafNode tempDNode;
                BTreeIndexLeafNode tempList;
                int iType = 0;
                // A missing or zero descriptor ID skips decoding, and the item is still registered
                // below with no data.
                if(
                    ( childNode.DescID > 0 )
                 && PSTReaderManager.m_uniqueIndexDictList.TryGetValue( childNode.DescID , out tempDNode )
                   )
                  {
                    // readDescBlock replaces iEncryptionType with the code read from the
                    // attachment's own block. That value is stored on the item and also passed to
                    // readListBlock.
                    if( !readDescBlock( ref iType , ref iEncryptionType , ref tempDNode , ref p_attachItemObj ) )
                      {
                        return false;
                      }
                    p_attachItemObj.EnryptionType = iEncryptionType;
                  }
                // The list block is read only after the descriptor, so a nested attachment sees
                // this item's stored encryption code.
                if(
                    ( childNode.ListID > 0 )
                 && PSTReaderManager.m_uniqueIndexDictList.TryGetValue( childNode.ListID , out tempList )
                   )
                  {
                    if( !readListBlock( ref iEncryptionType , ref tempList , ref p_attachItemObj ) )
                      {
                        return false;
                      }
                  }
                MessageItem.ListDNodeItem obj;
                obj = new MessageItem.ListDNodeItem();
                obj.ContDNode = p_attachItemObj;
                // Dictionary.Add throws on a repeated sub-node ID. That exception is logged by the
                // catch below.
                p_contTblObj.ListDNodesItemsData.Add( childNode.Id , obj );
                return true;
              }
            catch( Exception exp )
              {
                m_objLogFile.Fatal( exp.Message );
                m_objLogFile.Fatal( exp.StackTrace );
              }
            return true;
          }
      }
  }

/*
 * Decodes node blocks of a PST file through the shared m_fileStream and m_BinaryReader, and parses
 * the index table held in each decoded page. getEncryptionType reads a block header to pick a
 * numeric encoding code. decryptNodePageSimple uses that code to read a block raw, through
 * compressibleDecryption, or through strongDecryption's table-driven byte transform.
 * decryptNodePage and readListArrayBlock pass the decoded bytes on to a MessageItem, and
 * readPageMetaData parses a page from ByteArrPages into PDataPages. All readers share one file
 * position, so each read is preceded by a seek made by the method or its caller.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        /// <summary>
        /// Parses one decoded page from p_contItemObj.ByteArrPages and appends its PageData to
        /// PDataPages only on success, so PDataPages holds entries only for pages that passed every
        /// check. The page starts with a 16-bit index offset, a 16-bit type and a 32-bit reference.
        /// At the index offset sit a 16-bit count, two skipped bytes, then 16-bit record offsets.
        /// Returns false for an out-of-range index, a page under 8 bytes, any failed check or an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private  bool readPageMetaData(int p_iPageIndex, ref MessageItem p_contItemObj)
		{
			bool lub_ReadPagesMetaDet = false;
			int iLastBTreeOffset = 0;
			int iBTreeOffset = 0;
			int iType = 0;
			int iCycleCount = 0;
			int iSize = 0;
			int iRefValue = 0;
			int iIndexOffset = 0;
			int iIndexCount = 0;

			byte[] bPage = null;
			System.IO.Stream objPageStream = null;
			System.IO.BinaryReader objPageReader = null;
			MessageItem.PageData pdPageDetObj = new MessageItem.PageData();
			int idxPageNo = 0;
			int idxRecordNo = 0;

			try
			{

				if (p_iPageIndex < 0 || p_iPageIndex >= p_contItemObj.ByteArrPages.Count) return false;
				bPage = (byte[])p_contItemObj.ByteArrPages[p_iPageIndex];
				objPageStream = new System.IO.MemoryStream(bPage);
				objPageReader = new System.IO.BinaryReader(objPageStream);
				if (bPage == null || bPage.Length < 8) return false;

				byte bPageType = 0;
				byte bType = 0;

				pdPageDetObj = new MessageItem.PageData();
				objPageStream.Seek(0, System.IO.SeekOrigin.Begin);
				bPageType = objPageReader.ReadByte();               //1
				bType = objPageReader.ReadByte();                   //2
				objPageStream.Seek(0, System.IO.SeekOrigin.Begin);
				// The short cast turns values of 0x8000 and above negative, and the range check
				// below rejects them. It also rejects any offset within three bytes of the page
				// end; a 512-byte page allows at most 508.
				pdPageDetObj.IndexOffset = (short)((objPageReader.ReadUInt16()) & 0xFFFF);     //2
				iBTreeOffset = pdPageDetObj.IndexOffset;

				iType = (objPageReader.ReadUInt16() & 0xFFFF);          //2
				iRefValue = objPageReader.ReadInt32();       //4

				if (pdPageDetObj.IndexOffset < 0 || pdPageDetObj.IndexOffset >= (bPage.Length - 1 - 2))
				{
					return false;
				}
				objPageStream.Seek(pdPageDetObj.IndexOffset, System.IO.SeekOrigin.Begin);
				pdPageDetObj.IndexCount = (short)(objPageReader.ReadInt16() & 0xFFFF);

				pdPageDetObj.IndexArray = new ArrayList();
				// A leading 0 is stored first, so the offset read on the first loop pass lands at
				// position 1 of IndexArray.
				if (pdPageDetObj.IndexOffset + 4 < bPage.Length)
				{
					objPageStream.Seek((pdPageDetObj.IndexOffset + 4), System.IO.SeekOrigin.Begin);
					pdPageDetObj.IndexArray.Add(0);
				}
				else
				{
					return false;
				}

				// Runs IndexCount + 1 passes while two bytes remain. The first offset is always
				// kept. Later ones are kept only if they are nonzero, not beyond IndexOffset and
				// not below the previous kept one. Example: IndexCount 2 with offsets 8, 40 and 96
				// gives IndexArray [0, 8, 40, 96], count 4, which passes the next check.
				for (iCycleCount = 1; (iCycleCount < pdPageDetObj.IndexCount + 2) && (objPageStream.Position + 2 <= objPageStream.Length); iCycleCount++)
				{

					iSize = (objPageReader.ReadInt16() & 0xFFFF);            //2
					if (iCycleCount == 1)
					{
						iLastBTreeOffset = iSize;
					}
					if (((iSize != 0) && (iSize <= pdPageDetObj.IndexOffset) && (iLastBTreeOffset <= iSize)) || iCycleCount == 1)
					{
						iLastBTreeOffset = iSize;
						pdPageDetObj.IndexArray.Add(iSize);
		
					}
				}
				// An offset dropped by the filter above, or a loop cut short by the page end,
				// leaves fewer than IndexCount + 2 entries and fails the page.
				if (pdPageDetObj.IndexArray.Count != pdPageDetObj.IndexCount + 2)
				{

					return false;
				}
				// The last offset must end at the index area: with IndexOffset 96 the last entry
				// has to be 96 or 95.
				if ((pdPageDetObj.IndexOffset != (int)pdPageDetObj.IndexArray[pdPageDetObj.IndexArray.Count - 1])
				    && ((pdPageDetObj.IndexOffset) != (int)pdPageDetObj.IndexArray[pdPageDetObj.IndexArray.Count - 1] + 1))
				{

					return false;
				}

				// 48364 is 0xBCEC. For this type the reference goes through readRefValue, and its
				// two results are checked as a page number and a record number. The 8-byte record
				// at that record's offset in this same page is then read as a header whose first
				// byte must be 0xB5.
				if (iType == 48364)
				{
					// object is table type

					p_contItemObj.IndexOffset = iBTreeOffset;
					p_contItemObj.Type = iType;
					p_contItemObj.RefValue = iRefValue;
					readRefValue(p_contItemObj.RefValue, ref idxPageNo, ref idxRecordNo);

					if (!(idxPageNo < 0 || idxPageNo >= p_contItemObj.ByteArrPages.Count))
					{
						if (!(idxRecordNo < 0 || idxRecordNo >= pdPageDetObj.IndexArray.Count))
						{
							objPageStream.Position = (int)pdPageDetObj.IndexArray[idxRecordNo];
							p_contItemObj.b5HeaderObj.Type = objPageReader.ReadByte();           //1
							p_contItemObj.b5HeaderObj.IdentifierSize = objPageReader.ReadByte(); //1
							p_contItemObj.b5HeaderObj.ValueSize = objPageReader.ReadByte();      //1
							p_contItemObj.b5HeaderObj.Level = objPageReader.ReadByte();          //1
							p_contItemObj.b5HeaderObj.RefValue = objPageReader.ReadInt32();      //4
						}
					}
					// If either index was out of range the header fields were not read, and this
					// check runs on the values b5HeaderObj already carried.
					if (p_contItemObj.b5HeaderObj.Type != 0xB5)
					{
						return false;
					}
					// The header's own reference goes through readRefValue again, and the two
					// results become MapPageNo and MapRecordNo.
					readRefValue(p_contItemObj.b5HeaderObj.RefValue, ref idxPageNo, ref idxRecordNo);

					p_contItemObj.MapPageNo = idxPageNo;
					p_contItemObj.MapRecordNo = idxRecordNo;

				}
				// For 0x7CEC the offset, type and reference are stored on the item without reading
				// a record header.
				if (iType == 0x7CEC)
				{
					// object is list array type

					p_contItemObj.IndexOffset = iBTreeOffset;
					p_contItemObj.Type = iType;
					p_contItemObj.RefValue = iRefValue;
					iIndexOffset = 0;
					iIndexCount = 0;

					readRefValue(iRefValue, ref iIndexOffset, ref iIndexCount);

				}

				// Reached for every type that passed the index checks, including types other than
				// the two handled above.
				p_contItemObj.PDataPages.Add(pdPageDetObj);
				lub_ReadPagesMetaDet = true;
			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				lub_ReadPagesMetaDet = false;
			}

			return lub_ReadPagesMetaDet;
		}
		
		
		//This function read the node pages from the PST file.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool decryptNodePage(int p_iEncryption, BTreeIndexLeafNode p_IndexNodeObj, ref MessageItem p_contItemObj)
		{
			// Appends one decoded block to ByteArrPages, so page indexes used by readPageMetaData
			// follow the order of successful calls. A block whose read length differs from its
			// Size is still appended, as an empty array, which readPageMetaData later rejects for
			// being under 8 bytes.
			byte[] byteBuffer = null;

			try
			{
				if (decryptNodePageSimple(p_iEncryption, p_IndexNodeObj, ref byteBuffer)==false)
				{
					return false;
				}
				
				p_contItemObj.ByteArrPages.Add(byteBuffer);

				return true;

			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				return false;
			}

		}


		//This function read the List Arrays from the PST file.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool readListArrayBlock(int p_iEncryption, BTreeIndexLeafNode p_IndexNodeObj, ref MessageItem p_contItemObj, ref byte[] p_page)
		{
			// Reads an array block at p_IndexNodeObj.Offset: a 16-bit type, a 16-bit entry count
			// and a 32-bit size, then one 64-bit id per entry, each looked up in
			// m_uniqueIndexDictList. p_page receives the decoded blocks joined in list order. True
			// comes only when every id was found and the code is 0, 1 or 2; codes 8, 9 and 10
			// reach the final return false.
			BTreeIndexLeafNode pIndexNodeObj;
			ArrayList objBTreeIndexLeafNodeObj = null;
			int iType = 0;
			int iIndexCount = 0;
			int iSize = 0;
			long objUniqueId = 0;
			int iCount = 0;
			

			try
			{

				pIndexNodeObj = p_IndexNodeObj;

				m_fileStream.Seek(pIndexNodeObj.Offset, System.IO.SeekOrigin.Begin);
				iType = m_BinaryReader.ReadInt16() & 0xFFFF;  //2
				iIndexCount = m_BinaryReader.ReadInt16() & 0xFFFF;  //2
				iSize = m_BinaryReader.ReadInt32();  //4
				// DescIDNodes is replaced by an empty list on each call, even when the read later
				// fails.
				p_contItemObj.DescIDNodes = new ArrayList();

				objBTreeIndexLeafNodeObj = new ArrayList();
				// Stops at the first id that is not positive or not in the dictionary, and needs
				// more than 8 bytes left in the file before each read.
				for (iCount = 0; iCount < iIndexCount && (m_fileStream.Position + 8 < m_fileStream.Length); iCount++)
				{

					objUniqueId = 0;
					BTreeIndexLeafNode objBTreeIndexNode = new BTreeIndexLeafNode();
					objUniqueId = m_BinaryReader.ReadInt64();
					if ((objUniqueId > 0) && (m_uniqueIndexDictList.TryGetValue(objUniqueId, out objBTreeIndexNode)))
					{
						objBTreeIndexLeafNodeObj.Add(objBTreeIndexNode);
					}
					else
					{
						break;
					}

				}//end for
				// A short list means at least one id was missing, and the whole block is refused
				// rather than partly joined.
				if ((objBTreeIndexLeafNodeObj != null) && (objBTreeIndexLeafNodeObj.Count == iIndexCount))
				{


					switch (p_iEncryption)
					{
						case 0:
						case 1:
						case 2:
							if (iIndexCount == objBTreeIndexLeafNodeObj.Count)
							{
								ArrayList objArrayListPages = new ArrayList();
								int iInitialSize = 0;
								byte[] byteBuffer = new byte[0];

								//Copy the decompressed arrays into the item page object
								foreach (BTreeIndexLeafNode nodeObj in objBTreeIndexLeafNodeObj)
								{
									// A block that fails to decode is skipped, so later blocks
									// move forward in the joined buffer. A size mismatch
									// contributes an empty array and so adds no bytes.
									if (!decryptNodePageSimple(p_iEncryption, nodeObj, ref byteBuffer))
									{
										continue;
									}

									objArrayListPages.Add(byteBuffer);
									iInitialSize += byteBuffer.Length;
								}


								// Example: blocks of 8176, 8176 and 100 bytes give iInitialSize
								// 16452, copied at offsets 0, 8176 and 16352.
								p_page = new byte[iInitialSize];
								iCount = 0;
								int m_iOffset = 0;

								//Copy each block size into the p_contItemObj.bytePages
								for (iCount = 0; iCount < objArrayListPages.Count; iCount++)
								{
									Array.Copy((byte[])objArrayListPages[iCount], 0, p_page, m_iOffset, ((byte[])objArrayListPages[iCount]).Length);
									m_iOffset += ((byte[])objArrayListPages[iCount]).Length;
								}
								return true;
							}
							break;

					} // switch (iEncryption)
				}

				return false;
			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				return false;
			}



		}

		//This function decrypt the node based on the encryption type.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool decryptNodePageSimple(int p_iEncryption, BTreeIndexLeafNode p_IndexNodeObj, ref byte[] p_page)
		{
			// Decodes one block of p_IndexNodeObj.Size bytes at p_IndexNodeObj.Offset, using the
			// code from getEncryptionType. Unknown codes return false before any read. Codes 0 and
			// 8 read raw bytes, 1 and 9 go through compressibleDecryption, and 2 and 10 through
			// strongDecryption. A result whose length differs from Size, such as a short read at
			// the end of the file, still returns true but as an empty array.
			System.IO.Stream objStrm = null;
			System.IO.BinaryReader objBinReader = null;
			// Cleared first so that an unknown code leaves p_page null.
			p_page = null;

			try
			{
				switch (p_iEncryption)
				{
					case 0: //NONE
					case 1: //OUTLOOK
					case 2: //OUTLOOK-2003
					case 8: //COMPRESSIBLE
					case 9: //COMPRESSIBLE+OUTLOOK
					case 10: //ADDRESS + OUTLOOK
						// no encryption.
						break;
					default:
						return false;
				}

				// The decoders read from the current position of the shared reader, so this seek
				// must come before the branch below.
				m_fileStream.Position = p_IndexNodeObj.Offset;
				if (p_iEncryption == 0 || p_iEncryption == 8) //NONE, COMPRESSIBLE
				{
					p_page = m_BinaryReader.ReadBytes(p_IndexNodeObj.Size);
					if (!(p_page != null && p_page.Length == (p_IndexNodeObj.Size)))
					{
						p_page = new byte[0];
					}
				}
				else if (p_iEncryption == 1 || p_iEncryption == 9) //OUTLOOK, COMPRESSIBLE+OUTLOOK
				{
					// compressible encryption
					if (compressibleDecryption(p_IndexNodeObj.Size, out p_page, out objStrm, out objBinReader) == false)
					{
						return false;
					}
					if (!(p_page != null && p_page.Length == (p_IndexNodeObj.Size)))
					{
						p_page = new byte[0];
					}
				}
				else if (p_iEncryption == 2 || p_iEncryption == 10) //OUTLOOK-2003, ADDRESS + OUTLOOK
				{
					// strong encryption.
					if (strongDecryption(p_IndexNodeObj, out p_page, out objStrm, out objBinReader) == false)
					{
						return false;
					}
					if (!(p_page != null && p_page.Length == (p_IndexNodeObj.Size)))
					{
						p_page = new byte[0];
					}

				}

				return true;
			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				return false;
			}
		}
		
		
		//This function decrypt the nodes if the encryption type is strong encryption.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool strongDecryption(BTreeIndexLeafNode p_IndexNodeObj, out byte[] p_byteBuffer, out System.IO.Stream p_strm, out System.IO.BinaryReader p_arrayBinReader)
		{
			// Reads Size bytes from the current position of m_BinaryReader, so the caller must
			// seek first, and decodes them in place. Sizes outside 1 to 8192 return false with all
			// outputs null. Each byte passes through three lookups in m_mpbbCrypt, with key bytes
			// added and subtracted between them.
			byte byTmp;
			int i = 0;
			int iSize = p_IndexNodeObj.Size;

			uint dwKey;
			try
			{
				dwKey = (uint)p_IndexNodeObj.Id;
				// Example: Id 0x00012345 gives 0x00012345 ^ 0x00000001 = 0x00012344, so the first
				// byte uses 0x44 as the low key byte and 0x23 as the second.
				dwKey = dwKey ^ (dwKey >> 16);

				if (iSize > 0 && iSize <= 8192)
				{
					p_byteBuffer = m_BinaryReader.ReadBytes(iSize);
				}
				else
				{
					p_byteBuffer = null;
					p_strm = null;
					p_arrayBinReader = null;
					return false;
				}
				// byTmp is a byte, so every addition and subtraction wraps modulo 256. This keeps
				// the three lookups within indexes 0-255, 256-511 and 512-767 of m_mpbbCrypt.
				while (--iSize >= 0)
				{
					byTmp = p_byteBuffer[i];
					byTmp += (byte)dwKey;
					byTmp = m_mpbbCrypt[byTmp];
					byTmp += (byte)(dwKey >> 8);
					byTmp = m_mpbbCrypt[byTmp + 0x100];
					byTmp -= (byte)(dwKey >> 8);
					byTmp = m_mpbbCrypt[byTmp + 0x200];
					byTmp -= (byte)(dwKey);
					p_byteBuffer[i++] = byTmp;
					// The key grows by one per byte, so the same input byte decodes differently at
					// different positions. Only its low two bytes are used.
					dwKey++;
				}
				//  Craft the memory stream object which points to the decrypted memory for reading later.
				p_strm = new System.IO.MemoryStream(p_byteBuffer);

				//  Craft the StreamReader object to position the binary stream
				//  at the proper location

				p_arrayBinReader = new System.IO.BinaryReader(p_strm);
				return true;
			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				p_byteBuffer = null;
				p_strm = null;
				p_arrayBinReader = null;
				return false;
			}

		}
		
		
		//This function checks for any encryption type and returns the encryption type value.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool getEncryptionType(ref int p_iEncryption, ref BTreeIndexLeafNode p_IndexNodeObj)
		{

			// Picks an encoding code for the block at p_IndexNodeObj.Offset from its 8-byte header
			// and writes it to p_iEncryption, returning true when a code was set. The second
			// 16-bit word is compared with fixed values for codes 0, 1, 8 and 9. Failing those,
			// the first four bytes go through strongDecryption, and bytes 2 and 3 of the result
			// choose 2, 10 or 7. On a false return p_iEncryption is unchanged.
			int iType = 0;
			int iType2 = 0;
			int iNoOfProperty = 0;
			int iSize = 0;
			bool bFlag = false;
			BTreeIndexLeafNode strongNode;
			System.IO.Stream objStrm = null;
			System.IO.BinaryReader objBinReader = null;
			byte[] tmpPage = null;

			try
			{
				m_fileStream.Seek(p_IndexNodeObj.Offset, System.IO.SeekOrigin.Begin);
				iType = m_BinaryReader.ReadByte() & 0xFF;  //1
				iType2 = m_BinaryReader.ReadByte() & 0xFF;  //1

				m_fileStream.Seek(p_IndexNodeObj.Offset, System.IO.SeekOrigin.Begin);

				iType = m_BinaryReader.ReadUInt16() & 0xFFFF;          //2
				// This word occupies the same bytes 2 and 3 that readPageMetaData reads as the
				// page type.
				iNoOfProperty = m_BinaryReader.ReadUInt16() & 0xFFFF;  //2
				iSize = m_BinaryReader.ReadInt32();                    //4


				// The tests run in a fixed order, and the first match sets bFlag so that later
				// tests are skipped. The header is read as a 16-bit type, a 16-bit count and a
				// 32-bit size. The values 3 and 4 that are returned here are not accepted by
				// decryptNodePageSimple.
				// An XBLOCK lists at most 1021 blocks of 8176 bytes: 8347696 (ANSI: 2043 of 8180).
				if ((iType == 0x201) && (iSize > (8176 - IDSize) / IDSize * (8184 - IDSize)) && iSize <= 0xFFFFFFFFL && (iNoOfProperty > 0 && iNoOfProperty <= 0x202))
				{
					p_iEncryption = 4;
					bFlag = true;
				}

				if (!bFlag && (iType == 0x101) && (iSize > 0x2000) && iSize <= (8176 - IDSize) / IDSize * (8184 - IDSize) && (iNoOfProperty > 0 && iNoOfProperty <= (8176 - IDSize) / IDSize))
				{
					p_iEncryption = 3;
					bFlag = true;
				}
				//check for normal encryption.
				if (!bFlag && (iNoOfProperty == 0xBCEC))
				{
					p_iEncryption = 0; //NONE
					bFlag = true;
				}
				if (!bFlag && (iNoOfProperty == 0x93FF))
				{
					p_iEncryption = 1; //OUTLOOK
					bFlag = true;
				}
				if (!bFlag && (iNoOfProperty == 0x7CEC))
				{
					p_iEncryption = 8; //COMPRESSIBLE
					bFlag = true;
				}
				if (!bFlag && (iNoOfProperty == 0x1CFF))
				{
					p_iEncryption = 9; //COMPRESSIBLE+OUTLOOK
					bFlag = true;
				}

				//Check for Encryption Type 10 for Personal Address Outlook.
				if (!bFlag)
				{
					// Only a four-byte copy is decoded, enough to test bytes 2 and 3. The copy
					// keeps the Id because the Id seeds the key. A block under four bytes makes
					// the indexing below throw, and the catch turns that into false.
					strongNode = new BTreeIndexLeafNode();
					strongNode.Id = p_IndexNodeObj.Id;
					strongNode.Offset = p_IndexNodeObj.Offset;
					strongNode.Size = p_IndexNodeObj.Size > 4 ? (short)4 : p_IndexNodeObj.Size;
					// strongDecryption reads from the current position, so this seek back to the
					// block start is required.
					m_fileStream.Seek(p_IndexNodeObj.Offset, System.IO.SeekOrigin.Begin);

					if (strongDecryption(strongNode, out tmpPage, out objStrm, out objBinReader))
					{
						// Decoded bytes EC BC form the little-endian 0xBCEC, the value that
						// selects code 0 when found without decoding. EC 7C likewise forms 0x7CEC,
						// the value tested for code 8.
						if (tmpPage[2] == 0xEC && tmpPage[3] == 0xBC)
						{
							p_iEncryption = 2; //OUTLOOK-2003
							bFlag = true;
						}
						else
						{
							if (tmpPage[2] == 0xEC && tmpPage[3] == 0x7C)
							{
								p_iEncryption = 10; //ADDRESS + OUTLOOK
								bFlag = true;
							}
							else
							{
								// Any other decoded pair still yields code 7 with a true return,
								// and decryptNodePageSimple rejects code 7.
								p_iEncryption = 7;
								bFlag = true;
							}
						}
					}
				}
				return bFlag;
			}
			catch (System.Exception m_objException)
			{
				m_objLogFile.Fatal(m_objException.Message);
				m_objLogFile.Fatal(m_objException.StackTrace);
				return bFlag;
			}


		}
		
		//Debug Information
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printNodeDetails()
		{
			// Runs only when a fixed debug directory already exists, and otherwise does nothing.
			// It writes CSV dumps of m_uniqueIndexDictList, m_uniqueDescDictList and
			// m_genericItemsDictList, each overwriting any earlier file. Each dump has its own try
			// block, so a failure in one still lets the others run. For every entry the key goes
			// on its own line, followed by a row for the entry and one row per child.
			if (Directory.Exists("c:\\Prinovex-Debug-Point-AddressBook"))
			{
				try
				{
					System.IO.FileInfo fINfoCompleteNodeFile = null;
					System.IO.StreamWriter objCompleteNodeWriter = null;

					fINfoCompleteNodeFile = new System.IO.FileInfo("c:\\Prinovex-Debug-Point-AddressBook\\Unique Index Nodes.csv");
					objCompleteNodeWriter = fINfoCompleteNodeFile.CreateText();
					objCompleteNodeWriter.WriteLine("btree_Index_leaf_node");
					objCompleteNodeWriter.WriteLine("Unique Node No,offset,size");
					foreach (KeyValuePair<long, BTreeIndexLeafNode> uniqueIndexObj in m_uniqueIndexDictList)
					{
						objCompleteNodeWriter.WriteLine("{0}", uniqueIndexObj.Key);
						objCompleteNodeWriter.WriteLine("{0},{1},{2}", uniqueIndexObj.Key, uniqueIndexObj.Value.Offset, uniqueIndexObj.Value.Size);

						if (uniqueIndexObj.Value.ChildNodes != null)
						{
							foreach (BTreeIndexLeafNode childNodeObj in uniqueIndexObj.Value.ChildNodes)
							{
								objCompleteNodeWriter.WriteLine("{0},{1},{2}", uniqueIndexObj.Key, childNodeObj.Offset, childNodeObj.Size);
							}
						}
					}
					objCompleteNodeWriter.Close();
					objCompleteNodeWriter = null;
					fINfoCompleteNodeFile = null;

				}
				catch (System.Exception m_objException)
				{
					m_objLogFile.Fatal(m_objException.Message);
					m_objLogFile.Fatal(m_objException.StackTrace);
				}


				try
				{
					System.IO.FileInfo fINfoCompleteNodeFile = null;
					System.IO.StreamWriter objCompleteNodeWriter = null;

					fINfoCompleteNodeFile = new System.IO.FileInfo("c:\\Prinovex-Debug-Point-AddressBook\\Unique desc Nodes.csv");
					objCompleteNodeWriter = fINfoCompleteNodeFile.CreateText();
					objCompleteNodeWriter.WriteLine("btree_desc_leaf_node");
					objCompleteNodeWriter.WriteLine("Unique Node No,desc_id,list_id,parent_id");
					foreach (KeyValuePair<long, BTreeDescLeafNode> uniqueDescObj in m_uniqueDescDictList)
					{
						objCompleteNodeWriter.WriteLine("{0}", uniqueDescObj.Key);
						objCompleteNodeWriter.WriteLine("{0},{1},{2},{3}", uniqueDescObj.Key, uniqueDescObj.Value.DescID, uniqueDescObj.Value.ListID, uniqueDescObj.Value.ParentID);

						if (uniqueDescObj.Value.ChildNodes != null)
						{
							foreach (BTreeDescLeafNode childNodeObj in uniqueDescObj.Value.ChildNodes)
							{
								objCompleteNodeWriter.WriteLine("{0},{1},{2},{3}", uniqueDescObj.Key, childNodeObj.DescID, childNodeObj.ListID, childNodeObj.ParentID);
							}
						}
					}
					objCompleteNodeWriter.Close();
					objCompleteNodeWriter = null;
					fINfoCompleteNodeFile = null;

				}
				catch (System.Exception m_objException)
				{
					m_objLogFile.Fatal(m_objException.Message);
					m_objLogFile.Fatal(m_objException.StackTrace);
				}

				try
				{
					System.IO.FileInfo fINfoCompleteNodeFile = null;
					System.IO.StreamWriter objCompleteNodeWriter = null;

					fINfoCompleteNodeFile = new System.IO.FileInfo("c:\\Prinovex-Debug-Point-AddressBook\\Generic Items list.csv");
					objCompleteNodeWriter = fINfoCompleteNodeFile.CreateText();
					objCompleteNodeWriter.WriteLine("ID,file offset,ItemType,Size,No of Childs");
					foreach (KeyValuePair<long, GenericItem> uniqueGenericItemsObj in m_genericItemsDictList)
					{
						objCompleteNodeWriter.WriteLine("{0}", uniqueGenericItemsObj.Key);
						objCompleteNodeWriter.WriteLine("{0},{1},{2},{3},{4}", uniqueGenericItemsObj.Value.Id, uniqueGenericItemsObj.Value.FileOffset, uniqueGenericItemsObj.Value.itemType, uniqueGenericItemsObj.Value.size, uniqueGenericItemsObj.Value.ChildNodes == null ? 0 : uniqueGenericItemsObj.Value.ChildNodes.Count);

						if (uniqueGenericItemsObj.Value.ChildNodes != null)
						{
							foreach (GenericItem childNodeObj in uniqueGenericItemsObj.Value.ChildNodes)
							{
								// Child rows here start with the child's own Id rather than the
								// parent key, and their child count is written as 0.
								objCompleteNodeWriter.WriteLine("{0},{1},{2},{3},{4}", childNodeObj.Id, childNodeObj.FileOffset, childNodeObj.itemType, childNodeObj.size, 0);
							}
						}
					}
					objCompleteNodeWriter.Close();
					objCompleteNodeWriter = null;
					fINfoCompleteNodeFile = null;
				}
				catch (System.Exception m_objException)
				{
					m_objLogFile.Fatal(m_objException.Message);
					m_objLogFile.Fatal(m_objException.StackTrace);
				}
			}
		}
    
    }
}//end namespace

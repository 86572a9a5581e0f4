using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace PrinoVex.Recovery.Email
{
	#region Public Class PSTReader64Bit : PSTReaderManager
	public partial class PSTReader64Bit : PSTReaderManager
	{

		#region Function : printVerifiedMarkerDetails
		// added to know where all markers are to be seen when reading thru PST
		// when m_arrPMapMarkLst are not found it is not there is PST file 
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printVerifiedMarkerDetails()
		{
			// The dump runs only when this debug folder already exists. Without it nothing is
			// written and nothing is thrown. The folder is never created here, so creating it by
			// hand is what turns the output on.
			if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook\Markers"))
			{
				// Each list is written in its own try block, so a failure on one file leaves the
				// remaining lists still written. CreateText replaces any file of the same name, so
				// each run leaves only the latest lists.
				try
				{
					FileInfo fiIndexMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrIndexMarkLst.csv");
					StreamWriter swIndexMarkLst = fiIndexMarkLst.CreateText();
					// The header makes each file a one-column CSV. An empty list still gives a
					// file with just this header line, which tells it apart from a list that was
					// never written.
					swIndexMarkLst.WriteLine("offset");

					// Offsets are written in the list's own order, one per line, with no sorting
					// and no removal of duplicates.
					foreach (long lMarker in m_arrIndexMarkLst)
					{
						swIndexMarkLst.WriteLine("{0}", lMarker);
					}

					swIndexMarkLst.Close();
					swIndexMarkLst = null;
					fiIndexMarkLst = null;
				}
				catch (System.Exception exc)
				{
					// Failures are logged at Fatal level with the message and stack trace. The
					// method still returns normally, so the scan carries on after a debug write
					// fails.
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiDescMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrDescMarkLst.csv");
					StreamWriter swDescMarkLst = fiDescMarkLst.CreateText();
					swDescMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrDescMarkLst)
					{
						swDescMarkLst.WriteLine("{0}", lMarker);
					}

					swDescMarkLst.Close();
					swDescMarkLst = null;
					fiDescMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!

				try
				{
					FileInfo fiAMapMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrAMapMarkLst.csv");
					StreamWriter swAMapMarkLst = fiAMapMarkLst.CreateText();
					swAMapMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrAMapMarkLst)
					{
						swAMapMarkLst.WriteLine("{0}", lMarker);
					}

					swAMapMarkLst.Close();
					swAMapMarkLst = null;
					fiAMapMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiPMapMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrPMapMarkLst.csv");
					StreamWriter swPMapMarkLst = fiPMapMarkLst.CreateText();
					swPMapMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrPMapMarkLst)
					{
						swPMapMarkLst.WriteLine("{0}", lMarker);
					}

					swPMapMarkLst.Close();
					swPMapMarkLst = null;
					fiPMapMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					// Unlike the neighbouring blocks, a failure in this block and the next one is
					// caught without being logged, so a missing BCTab file leaves no trace in the
					// log.
					FileInfo fiBCTabNormalMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrBCTabNormalMarkLst.csv");
					StreamWriter swBCTabNormalMarkLst = fiBCTabNormalMarkLst.CreateText();
					swBCTabNormalMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabNormalMarkLst)
					{
						swBCTabNormalMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabNormalMarkLst.Close();
					swBCTabNormalMarkLst = null;
					fiBCTabNormalMarkLst = null;
				}
				catch (System.Exception exc) { }    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiBCTabCompMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrBCTabCompMarkLst.csv");
					StreamWriter swBCTabCompMarkLst = fiBCTabCompMarkLst.CreateText();
					swBCTabCompMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabCompMarkLst)
					{
						swBCTabCompMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabCompMarkLst.Close();
					swBCTabCompMarkLst = null;
					fiBCTabCompMarkLst = null;
				}
				catch (System.Exception exc) { }    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiBCTabHighMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrBCTabHighMarkLst.csv");
					StreamWriter swBCTabHighMarkLst = fiBCTabHighMarkLst.CreateText();
					swBCTabHighMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabHighMarkLst)
					{
						swBCTabHighMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabHighMarkLst.Close();
					swBCTabHighMarkLst = null;
					fiBCTabHighMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabNormalMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arr7CTabNormalMarkLst.csv");
					StreamWriter sw7CTabNormalMarkLst = fi7CTabNormalMarkLst.CreateText();
					sw7CTabNormalMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabNormalMarkLst)
					{
						sw7CTabNormalMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabNormalMarkLst.Close();
					sw7CTabNormalMarkLst = null;
					fi7CTabNormalMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabCompMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arr7CTabCompMarkLst.csv");
					StreamWriter sw7CTabCompMarkLst = fi7CTabCompMarkLst.CreateText();
					sw7CTabCompMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabCompMarkLst)
					{
						sw7CTabCompMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabCompMarkLst.Close();
					sw7CTabCompMarkLst = null;
					fi7CTabCompMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabHighMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arr7CTabHighMarkLst.csv");
					StreamWriter sw7CTabHighMarkLst = fi7CTabHighMarkLst.CreateText();
					sw7CTabHighMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabHighMarkLst)
					{
						sw7CTabHighMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabHighMarkLst.Close();
					sw7CTabHighMarkLst = null;
					fi7CTabHighMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiXBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrXBlockMarkLst.csv");
					StreamWriter swXBlockMarkLst = fiXBlockMarkLst.CreateText();
					swXBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrXBlockMarkLst)
					{
						swXBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swXBlockMarkLst.Close();
					swXBlockMarkLst = null;
					fiXBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiXXBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrXXBlockMarkLst.csv");
					StreamWriter swXXBlockMarkLst = fiXXBlockMarkLst.CreateText();
					swXXBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrXXBlockMarkLst)
					{
						swXXBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swXXBlockMarkLst.Close();
					swXXBlockMarkLst = null;
					fiXXBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiSLBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrSLBlockMarkLst.csv");
					StreamWriter swSLBlockMarkLst = fiSLBlockMarkLst.CreateText();
					swSLBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrSLBlockMarkLst)
					{
						swSLBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swSLBlockMarkLst.Close();
					swSLBlockMarkLst = null;
					fiSLBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiSIBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Verified_m_arrSIBlockMarkLst.csv");
					StreamWriter swSIBlockMarkLst = fiSIBlockMarkLst.CreateText();
					swSIBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrSIBlockMarkLst)
					{
						swSIBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swSIBlockMarkLst.Close();
					swSIBlockMarkLst = null;
					fiSIBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
					m_objLogFile.Fatal(exc.Message);
					m_objLogFile.Fatal(exc.StackTrace);
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
			}
		}

		#endregion

		#region Function : printBeforeMarkerDetails
		// added to know where all markers are to be seen before scanning
		// PST file which will also tell how many markers we are ignoring while scanning
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void printBeforeMarkerDetails()
		{
			// This writes the same lists as printVerifiedMarkerDetails, but to files with a
			// Before_ prefix, so both sets can sit side by side for comparison. It has to run
			// before the scan changes the lists to show the pre-scan state.
			if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook\Markers"))
			{
				// Every catch in this method is empty, so any failure while writing the Before_
				// files is silent.
				try
				{
					FileInfo fiIndexMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrIndexMarkLst.csv");
					StreamWriter swIndexMarkLst = fiIndexMarkLst.CreateText();
					swIndexMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrIndexMarkLst)
					{
						swIndexMarkLst.WriteLine("{0}", lMarker);
					}

					swIndexMarkLst.Close();
					swIndexMarkLst = null;
					fiIndexMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiDescMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrDescMarkLst.csv");
					StreamWriter swDescMarkLst = fiDescMarkLst.CreateText();
					swDescMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrDescMarkLst)
					{
						swDescMarkLst.WriteLine("{0}", lMarker);
					}

					swDescMarkLst.Close();
					swDescMarkLst = null;
					fiDescMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiAMapMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrAMapMarkLst.csv");
					StreamWriter swAMapMarkLst = fiAMapMarkLst.CreateText();
					swAMapMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrAMapMarkLst)
					{
						swAMapMarkLst.WriteLine("{0}", lMarker);
					}

					swAMapMarkLst.Close();
					swAMapMarkLst = null;
					fiAMapMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}
				try
				{
					FileInfo fiPMapMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrPMapMarkLst.csv");
					StreamWriter swPMapMarkLst = fiPMapMarkLst.CreateText();
					swPMapMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrPMapMarkLst)
					{
						swPMapMarkLst.WriteLine("{0}", lMarker);
					}

					swPMapMarkLst.Close();
					swPMapMarkLst = null;
					fiPMapMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}
				try
				{
					FileInfo fiBCTabNormalMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrBCTabNormalMarkLst.csv");
					StreamWriter swBCTabNormalMarkLst = fiBCTabNormalMarkLst.CreateText();
					swBCTabNormalMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabNormalMarkLst)
					{
						swBCTabNormalMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabNormalMarkLst.Close();
					swBCTabNormalMarkLst = null;
					fiBCTabNormalMarkLst = null;
				}
				catch (System.Exception exc) { }    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiBCTabCompMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrBCTabCompMarkLst.csv");
					StreamWriter swBCTabCompMarkLst = fiBCTabCompMarkLst.CreateText();
					swBCTabCompMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabCompMarkLst)
					{
						swBCTabCompMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabCompMarkLst.Close();
					swBCTabCompMarkLst = null;
					fiBCTabCompMarkLst = null;
				}
				catch (System.Exception exc) { }    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiBCTabHighMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrBCTabHighMarkLst.csv");
					StreamWriter swBCTabHighMarkLst = fiBCTabHighMarkLst.CreateText();
					swBCTabHighMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrBCTabHighMarkLst)
					{
						swBCTabHighMarkLst.WriteLine("{0}", lMarker);
					}

					swBCTabHighMarkLst.Close();
					swBCTabHighMarkLst = null;
					fiBCTabHighMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabNormalMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arr7CTabNormalMarkLst.csv");
					StreamWriter sw7CTabNormalMarkLst = fi7CTabNormalMarkLst.CreateText();
					sw7CTabNormalMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabNormalMarkLst)
					{
						sw7CTabNormalMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabNormalMarkLst.Close();
					sw7CTabNormalMarkLst = null;
					fi7CTabNormalMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabCompMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arr7CTabCompMarkLst.csv");
					StreamWriter sw7CTabCompMarkLst = fi7CTabCompMarkLst.CreateText();
					sw7CTabCompMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabCompMarkLst)
					{
						sw7CTabCompMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabCompMarkLst.Close();
					sw7CTabCompMarkLst = null;
					fi7CTabCompMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fi7CTabHighMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arr7CTabHighMarkLst.csv");
					StreamWriter sw7CTabHighMarkLst = fi7CTabHighMarkLst.CreateText();
					sw7CTabHighMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arr7CTabHighMarkLst)
					{
						sw7CTabHighMarkLst.WriteLine("{0}", lMarker);
					}

					sw7CTabHighMarkLst.Close();
					sw7CTabHighMarkLst = null;
					fi7CTabHighMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiXBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrXBlockMarkLst.csv");
					StreamWriter swXBlockMarkLst = fiXBlockMarkLst.CreateText();
					swXBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrXBlockMarkLst)
					{
						swXBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swXBlockMarkLst.Close();
					swXBlockMarkLst = null;
					fiXBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiXXBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrXXBlockMarkLst.csv");
					StreamWriter swXXBlockMarkLst = fiXXBlockMarkLst.CreateText();
					swXXBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrXXBlockMarkLst)
					{
						swXXBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swXXBlockMarkLst.Close();
					swXXBlockMarkLst = null;
					fiXXBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiSLBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrSLBlockMarkLst.csv");
					StreamWriter swSLBlockMarkLst = fiSLBlockMarkLst.CreateText();
					swSLBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrSLBlockMarkLst)
					{
						swSLBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swSLBlockMarkLst.Close();
					swSLBlockMarkLst = null;
					fiSLBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
				try
				{
					FileInfo fiSIBlockMarkLst = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Markers\Before_m_arrSIBlockMarkLst.csv");
					StreamWriter swSIBlockMarkLst = fiSIBlockMarkLst.CreateText();
					swSIBlockMarkLst.WriteLine("offset");

					foreach (long lMarker in m_arrSIBlockMarkLst)
					{
						swSIBlockMarkLst.WriteLine("{0}", lMarker);
					}

					swSIBlockMarkLst.Close();
					swSIBlockMarkLst = null;
					fiSIBlockMarkLst = null;
				}
				catch (System.Exception exc)
				{
				}    // This exception is to handle a rare condition, when the file coult not be opened. Generally should not happen!
			}
		}

		#endregion

		#region Function : BC-Checksum & cEncode 64-bit versions
		#region  strongBCValidation

		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean validateStrongBC()
		{
			// This always returns true, so a caller branching on it always takes the accepted
			// path.
			return true;
		}
		#endregion

		#region Function : compressibleDecryption
		/// <param name="p_iSize"></param>
		/// <param name="p_byteBuffer"></param>
		/// <param name="p_strm"></param>
		/// <param name="p_arrayBinReader"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool compressibleDecryption(int p_iSize, out byte[] p_byteBuffer, out Stream p_strm, out BinaryReader p_arrayBinReader)
		{
			try
			{
				// Only sizes from 1 to 8192 are decoded. A size of zero, a negative size or a
				// larger size sets all three outputs to null and returns false without reading
				// from the stream, so the shared reader's position is left unchanged.
				if (((p_iSize > 0) && (p_iSize <= 8192)))
				{
					// This reads from the shared static reader at its current position and
					// advances it. The caller must place the reader at the block start beforehand.
					// Near the end of the stream ReadBytes can return fewer than p_iSize bytes,
					// which is why the inner loop also checks the buffer length.
					p_byteBuffer = PSTReaderManager.m_BinaryReader.ReadBytes(p_iSize);
				}
				else
				{
					p_byteBuffer = null;
					p_strm = null;
					p_arrayBinReader = null;
					return false;
				}

				// Walking in 512-byte steps gives the same result as one flat pass over the
				// buffer. Every byte in the range is visited exactly once.
				for (int iIndex = 0; iIndex < p_iSize; iIndex += 512)
				{
					// The index stays below both the requested size and the actual buffer length.
					// A short read therefore decodes only the bytes that arrived, without going
					// out of range.
					for (int jIndex = 0; (jIndex < 512) && (((iIndex + jIndex) < p_iSize) && ((iIndex + jIndex) < p_byteBuffer.Length)); jIndex++)
					{
						// A byte value is always 0 to 255, so the modulo never changes it. For
						// example, byte 65 gives 65 % 512 = 65. The table must hold at least 256
						// entries for every byte to map.
						int iOffset = ((p_byteBuffer[iIndex + jIndex]) % (512));
						// The buffer is decoded in place, so the encoded bytes are no longer
						// available after this loop.
						p_byteBuffer[iIndex + jIndex] = m_arrCompressibleEncryption[iOffset];
					}
				}

				// The stream and reader wrap the decoded buffer itself and start at position 0.
				// Writing through the returned buffer changes what the reader sees. The caller
				// owns both and should dispose of them.
				p_strm = new MemoryStream(p_byteBuffer);
				p_arrayBinReader = new BinaryReader(p_strm);

				return true;
			}
			catch (System.Exception exc)
			{
				// Any exception is logged, all outputs are nulled and false is returned. The out
				// parameters must be assigned on every path, and callers can rely on null outputs
				// whenever the result is false.
				m_objLogFile.Fatal(exc.Message);
				m_objLogFile.Fatal(exc.StackTrace);
				// If the failure happens after the read, the shared reader has already moved
				// forward by the bytes that were read.
				p_byteBuffer = null;
				p_strm = null;
				p_arrayBinReader = null;
				return false;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}

/*
 * Computes the MD5 hash of a file's contents as lowercase hexadecimal. Each byte gives two digits,
 * so a success yields 32 characters. If opening or reading fails, the exception is written to the
 * console and the text built so far is returned, usually an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ZalveVex
{
	public class QStatus
	{
		
		public static string BerechneMd5HashVonDatei(string datei)
		{
			MD5 md5 = MD5.Create();
			StringBuilder sbMd5 = new StringBuilder();
			Stream fileStream = null;
			try
			{
				fileStream = File.Open(datei, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				Byte [] hash;
				hash = md5.ComputeHash(fileStream);
				// md5-Hash umwandeln, so dass wir schließlich alle Elemente hexadezimal bearbeiten
				for (int i=0 ; i < hash.Length ; ++i)
				{
					sbMd5.Append(hash[i].ToString("x2")); 	
				}
			}
			catch(Exception ex)
			{	
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				if (fileStream!=null)
				{
					fileStream.Dispose();
					fileStream.Close();
				}
			}
			return sbMd5.ToString();
		}
	}
}

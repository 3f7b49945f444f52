/*
 * Builds the on-device file paths by joining Application.persistentDataPath with fixed file and
 * folder names. All fields are static and set once, in declaration order, during static
 * initialization. FILE_ROOT_PATH must stay above every path that reads it, because a field that is
 * not yet initialized is still null and string.Format would turn it into an empty root.
 */
using UnityEngine;

namespace RaldaVo
{
	// Configuration of file PATH & NAME
	public static class FilePath
	{
		public static string EXT_IMAGE = ".jpg";

		// Directory
		public static string FILE_ROOT_PATH = Application.persistentDataPath;

		// File name and path for Application 
		public static string ACTIONFLOW_FILE_NAME	= "af.txt";			//  af.txt
		public static string ACTIONFLOW_FILE_PATH 	= string.Format("{0}/{1}", FILE_ROOT_PATH, ACTIONFLOW_FILE_NAME);

		public static string USERINFO_FILE_NAME 	= "uif.xml";		// uif.xml
		public static string USERINFO_FILE_PATH		= string.Format("{0}/{1}", FILE_ROOT_PATH, USERINFO_FILE_NAME);

		public static string SESSIONCNT_FILE_NAME 	= "sc.xml";			// sc.xml
		public static string SESSIONCNT_FILE_PATH 	= string.Format("{0}/{1}", FILE_ROOT_PATH, SESSIONCNT_FILE_NAME);

		public static string RESEND_REQUEST_FILE_NAME 	= "uh.bin";		// uh.bin
		public static string RESEND_REQUEST_FILE_PATH	= string.Format("{0}/{1}", FILE_ROOT_PATH, RESEND_REQUEST_FILE_NAME);

		public static string CURRENT_REQUEST_FILE_NAME = "cuh.bin";			// cuh.bin
		public static string CURRENT_REQUEST_FILE_PATH = string.Format("{0}/{1}", FILE_ROOT_PATH, CURRENT_REQUEST_FILE_NAME);

		public static string CAPTURE_FOLDER_NAME 	= "uhss";			// uhss
		/// <summary>
		/// Unlike the file paths, CAPTURE_DIR ends in a slash, so a root of /data gives /data/uhss/
		/// and a file name can be appended directly.
		/// </summary>
		public static string CAPTURE_DIR 			= string.Format("{0}/{1}/", FILE_ROOT_PATH, CAPTURE_FOLDER_NAME);

		public static string SESSION_INFO_NAME = "sinfo.bin";			// sinfo.bin
		public static string SESSION_INFO_PATH = string.Format("{0}/{1}", FILE_ROOT_PATH, SESSION_INFO_NAME);
	}
}

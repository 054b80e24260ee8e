/*
 * Builds file paths under the app's data folders and reads, writes and deletes text there, with an
 * encrypted variant that routes bytes through EncryptionUtils. Every operation first resolves the
 * full path with BuildLocationFilePath, which also creates the chosen location's base folder if it
 * is missing. Saves write to a temporary file beside the target, delete the old target and then
 * move the temporary file into place.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class TextFileUtils
{
	public enum Location
	{
		PERSISTENT,
		CACHE
	}

	public static class Paths
	{
		//Build Paths
		public const string k_assetsFolder = "Assets/";
		public const string k_resourcesFolder = "Resources/";

		//Data Folders Overview
		public const string k_persistentSaveDataPath	= "MisfitsSaveData/";
		public const string k_cacheDataPath				= "MisfitsCacheData/";

		//Save data
		public const string k_objectivesDataDirPath = "Objectives/";

		//Game Files
		public const string k_levelConfigDataDirPath	= "Levels/";

		//Audio
		public const string k_audioBanksDirPath	= "Audio/Banks/";

		//Editor Files
		public const string k_levelScenesDirPath		= "Scenes/Levels/";
		public const string k_mapSegmentsDirPath		= "Scenes/Map/";
		public const string k_levelConfigFilesDirPath	= "Resources/Levels/";
		public const string k_mapConfigFilesDirPath		= "Resources/Map/";
		public const string k_levelRoomPrefabsDirPath	= "Prefabs/Rooms/";
		public const string k_levelTemplateFilePath		= "Template/Level_Template.unity";
		public const string k_levelRoomTemplateFilePath = "Template/Level_Template_Room.unity";

		//Common File name suffixes
		public const string k_configFileSuffix			= "Config";
		public const string k_roomNameSuffix			= "_Room";
		public const string k_audioBankSuffix           = "AudioBank";
		public const string k_mapSegmentsConfigSuffix   = "_SegmentsConfig";

		//Common File extensions
		public const string k_sceneFileExtension		= ".unity";
		public const string k_metaFileExtension			= ".meta";
		public const string k_jsonFileExtension			= ".json";
		public const string k_zipFileExtension          = ".zip";
        public const string k_assetBundleFileExtension  = ".unity3d";
		public const string k_prefabFileExtension		= ".prefab";
		public const string k_prefabSearchString        = "*.prefab";

		//Other data file name formats
		public const string k_roomNameRegularExp        = @"\d*_Room\d*";
		public const string k_socialChallengeScenePrefix = "Social";
        /// <summary>
        /// Anchored to the start and needing at least one digit: Social12 matches, Social alone
        /// does not, and the group captures the number.
        /// </summary>
        public const string k_socialChallengeSceneRegex  = @"^Social(\d+)";

		/// <summary>
		/// Arguments are joined with no separator, so each needs its own trailing slash, for
		/// example ("Resources/", "Levels/") gives dataPath + "/Resources/Levels/".
		/// </summary>
		public static string BuildAssetsDataPath(params string[] in_args)
		{
			StringBuilder builder = new StringBuilder(Application.dataPath);
			builder.Append("/");
			for (int i = 0; i < in_args.Length; i++)
			{
				builder.Append(in_args[i]);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Only the location's base folder is created; subfolders named in the arguments are
		/// appended to the string but not created, so writing into them needs those folders to
		/// exist already.
		/// </summary>
		public static string BuildLocationFilePath(TextFileUtils.Location in_location, params string[] in_args)
		{
			StringBuilder builder = null;
			switch(in_location)
			{
				case Location.PERSISTENT:
					builder = new StringBuilder(string.Format("{0}/{1}", Application.persistentDataPath, k_persistentSaveDataPath));
					break;
				case Location.CACHE:
					builder = new StringBuilder(string.Format("{0}/{1}", Application.temporaryCachePath, k_cacheDataPath));
					break;
			}
			if(!Directory.Exists(builder.ToString()))
			{
				Directory.CreateDirectory(builder.ToString());
			}
			for(int i = 0; i < in_args.Length; i++)
			{
				builder.Append(in_args[i]);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Match searches the whole string, so an unanchored pattern passes when any substring
		/// fits.
		/// </summary>
		public static bool IsStringWellFormatted( string in_stringToCheck, string in_format )
		{
			Regex regex = new Regex(in_format);
			Match match = regex.Match(in_stringToCheck);
			return match.Success;
		}
	}

	public static void SaveToFile(string in_data, string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string filePath = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		string tempFilePath = filePath + ".tmp";

		// File.Move fails when its destination exists, so a leftover temporary file is removed
		// first and the old target just before the move; DeleteFile takes the relative path and
		// resolves it again.
		DeleteFile(in_filePath + ".tmp", in_location);
		File.WriteAllText(tempFilePath, in_data);		//store data in temporary file
		DeleteFile(in_filePath, in_location);			//remove old file
		File.Move(tempFilePath, filePath);				//allow temporary file to take original filepath
	}

	public static void SaveToFileEncrypted(string in_data, string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		//encript data
		byte[] byteValues = Encoding.UTF8.GetBytes(in_data);
		// Text is encoded as UTF-8 before encryption and ReadFromFileEncrypted decodes UTF-8 after
		// decryption, so both sides must stay in step.
		byte[] cipherValues = EncryptionUtils.Encrypt(byteValues);

		//make prelim file path names
		string pathToFile = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		string tempFilePath = pathToFile + ".tmp";

		//store data in temp file
		File.WriteAllBytes(tempFilePath, cipherValues);

		//remove orig file;
		DeleteFile(in_filePath, in_location);

		//allow temporary file to take original filepath
		File.Move(tempFilePath, pathToFile);
	}

	public static bool DoesFileExist(string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string pathToFile = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		return File.Exists(pathToFile);
	}

	public static string ReadFromFile(string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string pathToFile = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		// ReadAllText throws when the file is missing, so callers can check DoesFileExist first.
		return File.ReadAllText(pathToFile);
	}

	public static string ReadFromFileEncrypted(string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string pathToFile = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		
		//decrypt data
		byte[] cipherValues = File.ReadAllBytes(pathToFile);
		byte[] decryptedData = EncryptionUtils.Decrypt(cipherValues);

        return Encoding.UTF8.GetString(decryptedData);
	}

	public static void DeleteFile(string in_filePath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string pathToFile = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_filePath);
		// Missing files are skipped, so deleting twice is harmless.
		if (File.Exists(pathToFile))
		{
			File.Delete(pathToFile);
		}
	}

	public static void DeleteDirectory(string in_dirPath, TextFileUtils.Location in_location = TextFileUtils.Location.PERSISTENT)
	{
		string pathToDir = TextFileUtils.Paths.BuildLocationFilePath(in_location, in_dirPath);
		if (Directory.Exists(pathToDir))
		{
			// The recursive delete removes everything below the folder.
			Directory.Delete(pathToDir, true);
		}
	}
}

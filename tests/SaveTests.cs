/*
 * Checks the file helpers: plain text saves in the persistent and cache locations, encrypted
 * saves, path building and format checks, and binary serialization of vectors and bounds. Each
 * instance gets a file name with a fresh GUID, so tests do not share files. Each test that writes
 * deletes its files at the end.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests
{
	private readonly string m_file = "Test" + Guid.NewGuid().ToString("N") + ".sav";

	[Fact]
	public void PlainSaveFilesAreWrittenReadAndDeletedInEachLocation()
	{
		foreach (TextFileUtils.Location location in new[] { TextFileUtils.Location.PERSISTENT, TextFileUtils.Location.CACHE })
		{
			TextFileUtils.SaveToFile("first", m_file, location);
			// The second save replaces the first rather than appending to it, as the read below
			// shows.
			TextFileUtils.SaveToFile("second", m_file, location);
			Assert.Equal("second", TextFileUtils.ReadFromFile(m_file, location));
			TextFileUtils.DeleteFile(m_file, location);
			Assert.False(TextFileUtils.DoesFileExist(m_file, location));
		}
		// The cache path is the engine's temporary cache path, then a fixed subfolder, then the
		// file name.
		Assert.Equal(Path.Combine(Application.temporaryCachePath, "MisfitsCacheData/") + m_file, TextFileUtils.Paths.BuildLocationFilePath(TextFileUtils.Location.CACHE, m_file));
	}

	[Fact]
	public void EncryptedSavesGetAFreshIvEachTimeAndReadBack()
	{
		string folder = m_file + "/";
		// The subfolder is created here before the two encrypted files are written into it.
		Directory.CreateDirectory(TextFileUtils.Paths.BuildLocationFilePath(TextFileUtils.Location.PERSISTENT, folder));
		TextFileUtils.SaveToFileEncrypted("level 3 unlocked", folder + "a");
		TextFileUtils.SaveToFileEncrypted("level 3 unlocked", folder + "b");
		byte[] a = File.ReadAllBytes(TextFileUtils.Paths.BuildLocationFilePath(TextFileUtils.Location.PERSISTENT, folder + "a"));
		byte[] b = File.ReadAllBytes(TextFileUtils.Paths.BuildLocationFilePath(TextFileUtils.Location.PERSISTENT, folder + "b"));

		// The 16-character text is pinned at 48 bytes on disk, and the two files differ even
		// though they hold the same text.
		Assert.Equal(48, a.Length);
		Assert.NotEqual(a, b);
		Assert.Equal("level 3 unlocked", TextFileUtils.ReadFromFileEncrypted(folder + "b"));
		// Deleting the folder also removes the files inside it.
		TextFileUtils.DeleteDirectory(folder);
		Assert.False(TextFileUtils.DoesFileExist(folder + "a"));
	}

	[Fact]
	public void PathsAreBuiltAndCheckedAgainstTheirFormats()
	{
		Assert.Equal(Application.dataPath + "/Assets/Resources/", TextFileUtils.Paths.BuildAssetsDataPath(TextFileUtils.Paths.k_assetsFolder, TextFileUtils.Paths.k_resourcesFolder));
		Assert.True(TextFileUtils.Paths.IsStringWellFormatted("Level2_Room4", TextFileUtils.Paths.k_roomNameRegularExp));
		Assert.True(TextFileUtils.Paths.IsStringWellFormatted("Social12", TextFileUtils.Paths.k_socialChallengeSceneRegex));
		Assert.False(TextFileUtils.Paths.IsStringWellFormatted("MySocial12", TextFileUtils.Paths.k_socialChallengeSceneRegex));
	}

	[Fact]
	public void VectorsArraysAndBoundsReadBackInTheOrderWritten()
	{
		string path = Path.Combine(Path.GetTempPath(), m_file);
		BinaryFormatter formatter = new BinaryFormatter();
		Vector3 single = new Vector3(1.0f, -2.0f, 3.5f);
		Vector3[] array = { Vector3.up, Vector3.one, Vector3.forward };
		Bounds bounds = new Bounds(new Vector3(1.0f, 2.0f, 3.0f), new Vector3(4.0f, 5.0f, 6.0f));
		using (FileStream stream = new FileStream(path, FileMode.Create))
		{
			FileStream file = stream;
			SerializationUtils.SerializeVector3(ref single, ref formatter, ref file);
			// With a count of 2, only the first two of the three vectors are written.
			SerializationUtils.SerializeVector3Array(ref array, 2, ref formatter, ref file);
			SerializationUtils.SerializeBounds(ref bounds, ref formatter, ref file);
		}
		using (FileStream stream = new FileStream(path, FileMode.Open))
		{
			FileStream file = stream;
			// All values share one stream, so the reads must come in the same order and with the
			// same counts as the writes.
			Assert.Equal(single, SerializationUtils.DeserializeVector3(ref formatter, ref file));
			Assert.Equal(new[] { Vector3.up, Vector3.one }, SerializationUtils.DeserializeVector3Array(2, ref formatter, ref file));
			Assert.Equal(bounds, SerializationUtils.DeserializeBounds(ref formatter, ref file));
		}
		File.Delete(path);
	}
}

// Stand-in for Agilent.B1500.Compression.Zip.ZipCompressor: zips one stream into an archive entry and unzips the first entry (System.IO.Compression).
using System;
using System.IO;
using System.IO.Compression;

namespace Agilent.B1500.Compression.Zip
{
	public class ZipCompressor
	{
		/// <summary>
		/// Writes a zip archive to destination holding source as the single entry entryName.
		/// </summary>
		public void Compress(Stream source, Stream destination, string entryName)
		{
			if (source == null || destination == null || string.IsNullOrEmpty(entryName))
			{
				throw new ArgumentNullException();
			}
			using (ZipArchive archive = new ZipArchive(destination, ZipArchiveMode.Create, true))
			{
				ZipArchiveEntry entry = archive.CreateEntry(entryName, CompressionLevel.Optimal);
				using (Stream output = entry.Open())
				{
					source.CopyTo(output);
				}
			}
			destination.Flush();
		}

		/// <summary>
		/// Copies the contents of the first entry of the zip archive in source to destination.
		/// </summary>
		/// <exception cref="InvalidDataException">The archive has no entry.</exception>
		public void DecompressFirstEntry(Stream source, Stream destination)
		{
			if (source == null || destination == null)
			{
				throw new ArgumentNullException();
			}
			using (ZipArchive archive = new ZipArchive(source, ZipArchiveMode.Read, true))
			{
				if (archive.Entries.Count == 0)
				{
					throw new InvalidDataException("The archive is empty.");
				}
				using (Stream input = archive.Entries[0].Open())
				{
					input.CopyTo(destination);
				}
			}
			destination.Flush();
		}
	}
}

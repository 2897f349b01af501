/*
 * Builds full paths for files, such as the wallet database, inside the app's private data
 * directory.
 */
using System.IO;
using System.Runtime.Versioning;  
using System.Text.Json;
using System.Xml.Serialization;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Handlers;
using JalveRix.Models;
namespace JalveRix;
public class FileAccessHelper
{
	public static string GetLocalFilePath(string filename)
	{
		return System.IO.Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, filename);
	}
	public FileAccessHelper()
	{
	}
}

/*
 * Keeps analytics payloads on disk between sessions as text lines of the form category, space,
 * JSON, all in one file under the persistent data path. ArchiveData appends a line only while the
 * file stays within the configured maximum size. GetArchivedData parses every line back into
 * submit items and deletes the file, so each archived line is returned once.
 */
using System;using System.Collections;using System.Collections.Generic;
using System.IO;using System.Text;
using UnityEngine;

public class GA_Archive
{
	public string FILE_NAME = "GA_archive";
	
	public void ArchiveData(string json, GA_Submit.CategoryType serviceType)
	{
		StreamWriter writer = null;
		
		String filePath = Application.persistentDataPath+"/"+this.FILE_NAME;
		
		if(File.Exists(filePath))
		{
			FileInfo archiveInfo = new FileInfo(filePath);
			// The limit adds the existing file length to the JSON counted as UTF-16 bytes, two per
			// character. For example, a 500-byte file and a 100-character payload give 700. A
			// payload that would go over the limit is dropped.
			if(archiveInfo.Length + Encoding.Unicode.GetByteCount(json) <= GA.SettingsGA.ArchiveMaxFileSize)
			{
				writer = File.AppendText(filePath);
			}
		}
		else if(Encoding.Unicode.GetByteCount(json) <= GA.SettingsGA.ArchiveMaxFileSize)
		{
			writer = File.CreateText(filePath);
		}
		
		if(writer != null)
		{
			writer.WriteLine(serviceType + " " + json);
			writer.Close();
		}
	}
	
	public List<GA_Submit.Item> GetArchivedData()
	{
		List<GA_Submit.Item> items = new List<GA_Submit.Item>();
		StreamReader reader = null;
		
		string filePath = Application.persistentDataPath+"/"+this.FILE_NAME;
		
		if(File.Exists(filePath))
		{
			reader = File.OpenText(filePath);
		}
		
		if(reader != null)
		{
			string line = null;
			try
			{
			while((line = reader.ReadLine()) != null)
			{
				// Only the first space separates the category. The JSON keeps any later spaces
				// because it is cut from the original line by the category's length.
				string[] lineValue = line.Split(new char[] {' '});
				if(lineValue.Length >= 2)
				{
					string categoryString = lineValue[0];
					string jsonData = line.Substring(lineValue[0].Length + 1);
					
					bool validCategory = false;
					// This default is a placeholder, used only once validCategory has been set by
					// a name match.
					GA_Submit.CategoryType category = GA_Submit.CategoryType.GA_User;
					
					foreach(KeyValuePair<GA_Submit.CategoryType, string> p in GA_Submit.Categories)
					{
						if(p.Key.ToString().Equals(categoryString))
						{
							category = p.Key;
							validCategory = true;
						}	
					}
					
					if(validCategory){
						// The JSON must be an array of objects; a line that is not is skipped.
						ArrayList dataSet = GA_MiniJSON.JsonDecode(jsonData) as ArrayList;
						
						if(dataSet != null)
						foreach(Hashtable data in dataSet)
						{
							GA_Submit.Item item = new GA_Submit.Item()
							{
								Type = category,
								Parameters = data,
								AddTime = Time.time
							};
							
							items.Add(item);
						}
					}
				}
			}
			}
			finally
			{
			reader.Close();
			}
			// Reached only when reading finishes without an exception, so a failing read leaves
			// the file for the next call.
			File.Delete(filePath);
		}
		return items;
	}
	
}

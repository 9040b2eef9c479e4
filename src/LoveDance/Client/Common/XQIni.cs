using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LoveDance.Client.Common
{
	/// <summary>
	/// An ini file: "[Section]" lines open a section, "key=value" lines fill it. Section and key
	/// names ignore case. Every Set writes the whole file back at once, unless it was loaded read
	/// only. The file is UTF-8.
	/// </summary>
	public class XQIni
	{
		private class Section
		{
			public string m_Name;
			public List<string> m_Keys = new List<string>();
			public Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		private string m_FileName = string.Empty;
		private bool m_bReadOnly = false;
		private List<Section> m_Sections = new List<Section>();

		public XQIni()
		{
		}

		/// <summary>
		/// Reads the file; a missing file is created empty when bCreate is set, else the ini stays
		/// empty and every Get gives its default. Returns whether the file was read.
		/// </summary>
		public bool LoadIni(string fileName, bool bCreate, bool bReadOnly)
		{
			m_FileName = fileName;
			m_bReadOnly = bReadOnly;
			m_Sections.Clear();

			if (!File.Exists(fileName))
			{
				if (bCreate && !bReadOnly)
				{
					Save();
				}
				return false;
			}

			Section section = null;
			foreach (string rawLine in File.ReadAllLines(fileName, Encoding.UTF8))
			{
				string line = rawLine.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
				{
					continue;
				}

				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					section = GetSection(line.Substring(1, line.Length - 2).Trim(), true);
					continue;
				}

				int split = line.IndexOf('=');
				if (split > 0 && section != null)
				{
					SetValue(section, line.Substring(0, split).Trim(), line.Substring(split + 1).Trim());
				}
			}
			return true;
		}

		public string GetString(string section, string key, string defaultValue)
		{
			Section sec = GetSection(section, false);
			string value = null;
			if (sec != null && sec.m_Values.TryGetValue(key, out value))
			{
				return value;
			}
			return defaultValue;
		}

		/// <summary>
		/// A value that is not a number gives the default.
		/// </summary>
		public int GetInt(string section, string key, int defaultValue)
		{
			string value = GetString(section, key, null);
			int result = 0;
			if (value != null && int.TryParse(value, out result))
			{
				return result;
			}
			return defaultValue;
		}

		/// <summary>
		/// The value split at the separators, empty parts dropped; null when the key is absent.
		/// </summary>
		public List<string> GetStringList(string section, string key, char[] separator)
		{
			string value = GetString(section, key, null);
			if (value == null)
			{
				return null;
			}
			return new List<string>(value.Split(separator, StringSplitOptions.RemoveEmptyEntries));
		}

		public void SetString(string section, string key, string value)
		{
			SetValue(GetSection(section, true), key, value == null ? string.Empty : value);
			Save();
		}

		public void SetInt(string section, string key, int value)
		{
			SetString(section, key, value.ToString());
		}

		private Section GetSection(string name, bool create)
		{
			for (int i = 0; i < m_Sections.Count; i++)
			{
				if (string.Equals(m_Sections[i].m_Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return m_Sections[i];
				}
			}

			Section section = null;
			if (create)
			{
				section = new Section();
				section.m_Name = name;
				m_Sections.Add(section);
			}
			return section;
		}

		private static void SetValue(Section section, string key, string value)
		{
			if (!section.m_Values.ContainsKey(key))
			{
				section.m_Keys.Add(key);
			}
			section.m_Values[key] = value;
		}

		private void Save()
		{
			if (m_bReadOnly || string.IsNullOrEmpty(m_FileName))
			{
				return;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < m_Sections.Count; i++)
			{
				Section section = m_Sections[i];
				sb.Append('[').Append(section.m_Name).Append(']').AppendLine();
				for (int k = 0; k < section.m_Keys.Count; k++)
				{
					sb.Append(section.m_Keys[k]).Append('=').Append(section.m_Values[section.m_Keys[k]]).AppendLine();
				}
			}

			string dir = Path.GetDirectoryName(m_FileName);
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			File.WriteAllText(m_FileName, sb.ToString(), new UTF8Encoding(false));
		}
	}
}

using System;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace Dalmerio
{

  /// <summary>
  /// Encapsulates a inifilehandler
  /// </summary>
  public class CIni
  {
    #region "Private method defenitions"

    // declare the section write
    [DllImport("kernel32", SetLastError = true)]
    private static extern int WritePrivateProfileString(string pSection, string pKey, string pValue, string pFile);
    
    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int WritePrivateProfileStringW(string pSection, string pKey, string pValue, string pFile);

    [DllImport("kernel32", SetLastError = true)]
    protected static extern int WritePrivateProfileStruct(string pSection, string pKey, string pValue, int pValueLen, string pFile);

    // declare the struct read
    [DllImport("kernel32", SetLastError = true)]
    protected static extern int GetPrivateProfileStruct(string pSection, string pKey, byte[] prReturn, int pBufferLen, string pFile);
    
    // declare the variable read
    [DllImport("kernel32", SetLastError = true)]
    protected static extern int GetPrivateProfileString(string pSection, string pKey, string pDefault, byte[] prReturn, int pBufferLen, string pFile);
    
    [DllImport("kernel32", SetLastError = true)]
    protected static extern int GetPrivateProfileString(string pSection, string pKey, string pDefault, string prReturn, int pBufferLen, string pFile);

    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    protected static extern int GetPrivateProfileStringW(string pSection, string pKey, string pDefault, string prReturn, int pBufferLen, string pFile);
    #endregion

    #region "Private variable definitions"
    //Declare and define a string holding the inifile name
    private string siniFilename = null;
    //Declare and define variable containing the buffer len
    private int ibufferLen = 512;
    #endregion

    #region "Constructor"

    //Constructor, accepting a filename
    public CIni(string iniFilename)
    {
      siniFilename = iniFilename;
    }

    #endregion

    #region "Public property definitions"

    //IniFile property
    public string IniFile
    {
      get { return siniFilename; }
      set { siniFilename = value; }
    }

    //BufferLen property
    public int BufferLen
    {
      get { return ibufferLen; }
      set
      {
        // The length is clamped to 1..32767 before it sizes the read buffers.
        if (value > 32767)
        {
          ibufferLen = 32767;
        }
        else
        {
          if (value < 1)
          {
            ibufferLen = 1;
          }
          else
          {
            ibufferLen = value;
          }
        }
      }
    }
    #endregion

    #region "Public method definitions"

    /// <summary>Reads a value from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <param name="key">Key of the 'ini' file.</param>
    /// <param name="pos">Position in the key value, fe "2,12,32" where 12 is on pos 2.</param>
    /// <returns>The value of the specified key name, or an empty string if key/section is not found</returns>
    public virtual string ReadValue(string section, string key, int pos)
    {
      string retValue = getStringUTF8(section, key, "");
      char[] ch = { ',' };
      // The quote and space removals turn "2", "12", "32" into 2,12,32, so pos 2 yields 12.
      retValue = retValue.Replace(" \" ", "");
      retValue = retValue.Replace("\" ", "");
      retValue = retValue.Replace(" \"", "");
      retValue = retValue.Replace("\"", "");
      retValue = retValue.Replace(", ,", ",,");
      string[] values = retValue.Split(ch);
      // pos is 1-based and only the upper bound is checked. A pos past the end returns "", while a
      // pos of 0 or less indexes below zero and throws.
      if (pos - 1 <= values.Length - 1)
      {
        retValue = values[pos - 1];
      }
      else
      {
        retValue = "";
      }
      return retValue;
    }

    public virtual string ReadValueUTF8(string section, string key, int pos)
    {
      string retValue = getStringUTF8(section, key, "");
      char[] ch = { ',' };
      retValue = retValue.Replace(" \" ", "");
      retValue = retValue.Replace("\" ", "");
      retValue = retValue.Replace(" \"", "");
      retValue = retValue.Replace("\"", "");
      retValue = retValue.Replace(", ,", ",,");
      string[] values = retValue.Split(ch);
      if (pos - 1 <= values.Length - 1)
      {
        retValue = values[pos - 1];
      }
      else
      {
        retValue = "";
      }
      return retValue;
    }
    /// <summary>Reads a value from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <param name="key">Key of the 'ini' file.</param>
    /// <param name="defaultValue">The default value to return if no key/section was found in 'ini' file</param>
    /// <returns>The value of the specified key name, or the specified default value if key/section is not found</returns>
    public virtual string ReadValue(string section, string key, string defaultValue)
    {
      return getStringUTF8(section, key, defaultValue);
    }
    /// <summary>Reads a value from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <param name="key">Key of the 'ini' file.</param>
    /// <returns>The value of the specified key name, or an empty string if key/section is not found</returns>
    public virtual string ReadValue(string section, string key)
    {
      return getStringUTF8(section, key, "");
    }
    public virtual void WriteValue(string section, string key, string value, bool quotes)
    {
      if (quotes)
      {
        // For example, abc is stored as "abc".
        value = '"' + value + '"';
      }
      WritePrivateProfileStringW(section, key, value, siniFilename);
    }
    /// <summary>Writes a value to the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <param name="key">Key of the 'ini' file.</param>
    /// <param name="value">The value to write to the 'ini' file, Size limited by 'BufferLen'</param>
    /// <param name="pos">Position in the key value, fe "2,12,32" where 12 is on pos 2.</param>
     public virtual void WriteValue(string section, string key, string value, int pos)
    {
      // Read as ReadValue reads it (UTF-16), so no element written back loses its non-ANSI
      // characters or is cut shorter than BufferLen allows.
      string currentValue = getStringUTF8(section, key, "");
      currentValue = currentValue.Replace(" \" ", "");
      currentValue = currentValue.Replace("\" ", "");
      currentValue = currentValue.Replace(" \"", "");
      currentValue = currentValue.Replace("\"", "");
      currentValue = currentValue.Replace(", ,", ",,");
      char[] ch = { ',' };
      string[] retValue = currentValue.Split(ch);
      // pos must name an existing element; a pos past the current count throws instead of
      // extending the list.
      retValue[pos - 1] = value;
      string retString = "";
      string k2;
      // Every element is written back quoted. Writing 7 at pos 2 of 2,12,32 gives "2","7","32".
      foreach (string k in retValue)
      {
        k2 = '"'+k+'"';
        if (retString != "")
        {
          retString = retString + "," + k2;
        }
        else
        {
          retString = k2;
        }
      }
      // Written through WriteValue(..., bool), so CIniExtends updates its memory copy as well.
      WriteValue(section, key, retString, false);
    }

    /// <summary>Removes key and its value from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <param name="key">Key of the 'ini' file.</param>
    public virtual void RemoveValue(string section, string key)
    {
      // A null value makes the API delete the key.
      WritePrivateProfileStringW(section, key, null, siniFilename);
    }

    /// <summary>Reads all keys in specified section from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    /// <returns>An array of key names</returns>
    public string[] ReadKeys(string section)
    {
      // A null key asks the API for all key names in the section.
      string retString = getString(section, null, null);
      char[] ch = { '\0' };
      return retString.Split(ch);
    }

    /// <summary>Reads all sections from the the specified .ini file.</summary>
    /// <returns>An array of section names</returns>
    public virtual string[] ReadSections()
    {
      // A null section asks the API for all section names in the file.
      string retString = getString(null, null, null);
      char[] ch = { '\0' };
      return retString.Split(ch);
    }

    /// <summary>Removes all keys and there value in specified section from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    public virtual void RemoveSection(string section)
    {
      // A null key makes the API delete the whole section.
      WritePrivateProfileStringW(section, null, null, siniFilename);
    }
    #endregion

    #region "Protected method definitions"

    /// <summary>
    /// Getting a string value from an ini file 
    /// </summary>
    /// <param name="section"> The section in the ini file</param>
    /// <param name="key"> The searchkey in the section</param>
    /// <param name="defaultValue"> The value which is used if the search key is not found</param>
    /// <returns>outvalue</returns>
    protected virtual string getString(string section, string key, string defaultValue)
    {
      string retValue = defaultValue;
      byte[] returnBytes = new byte[ibufferLen];
      int status = GetPrivateProfileString(section, key, defaultValue, returnBytes, ibufferLen, siniFilename);
      // status is the number of bytes copied, not counting the terminator, so only that many bytes
      // are decoded with the system ANSI code page.
      string val = (Encoding.GetEncoding(Encoding.Default.WindowsCodePage)).GetString(returnBytes, 0, status);
      char[] ch = { '\0' };
      // For a null key or section the result is a '\0'-separated name list. Trailing '\0's are
      // removed here, and ReadKeys and ReadSections split on the rest.
      retValue = val.TrimEnd(ch);
      return retValue;
    }

    protected virtual string getStringUTF8(string section, string key, string defaultValue)
    {
      string retValue = defaultValue;
      string buffer = new string(' ', ibufferLen);
      int status = GetPrivateProfileStringW(section, key, defaultValue, buffer, ibufferLen, siniFilename);
      char[] ch = { '\0' };
      // The buffer is pre-filled with spaces and the API puts a '\0' after the value. Taking the
      // text before the first '\0' drops the padding. Values longer than BufferLen - 1 characters
      // come back truncated.
      retValue = buffer.Split(ch)[0];
      return retValue;
    }

    #endregion
  }
}

namespace UniversalMod
{
  /// <summary>
  /// Encapsulates a ini filehandler with the focus on not loosing formatting
  /// while reading and writing the file again.
  /// </summary>
  public class CIniExtends : Dalmerio.CIni
  {
    #region "Constructor"
    public CIniExtends(string pathToFile) : base(pathToFile)
    {
      if (collection == null)
      {
        ReadFileNative();
      }
    }
    #endregion
    #region Private vairables
    private IniFile.IniSectionCollection collection = null;
    private System.Text.Encoding encoding = null;
    private long fileStamp;
    #endregion
    /// <summary>
    /// Constructor for the IniFileExtends class.
    /// </summary>
    /// <param name="pathToFile">The path to the ini file.</param>
    /// <param name="encoding">Encoding type.</param>
    public CIniExtends(string pathToFile, Encoding encoding)
      : base(pathToFile)
    {
      this.encoding = encoding;
      if (collection == null)
      {
        ReadFileNative();
      }
    }
    #region "Public overrides"

    public override void WriteValue(string section, string key, string value, bool quotes)
    {
      string txt = quotes ? "\"" : string.Empty;
      string v = txt + value + txt;

        // The memory copy stores the value with its quotes. The base call gets the unquoted value
        // and the flag, so the file gets the quotes only once.
        collection[section, true][key, true].Value= v;

      // Write to old file.
      base.WriteValue(section, key, value, quotes);
    }

    public override string ReadValue(string section, string key, int pos)
    {
      // Served from memory only when both section and key are loaded; otherwise the file is read
      // through the API. The other ReadValue overloads are not overridden and always read the
      // file. The memory copy is read again when the file changed since, through another CIni
      // object, RemoveValue or a file copy.
      if (fileStamp != FileStamp()) ReadFileNative();
      if (collection[section] != null && collection[section][key] != null)
      {
        string retValue = collection[section][key].Value;
        char[] ch = { ',' };
        retValue = retValue.Replace(" \" ", string.Empty);
        retValue = retValue.Replace("\" ", string.Empty);
        retValue = retValue.Replace(" \"", string.Empty);
        retValue = retValue.Replace("\"", string.Empty);
        retValue = retValue.Replace(", ,", ",,");
        string[] values = retValue.Split(ch);
        if (pos - 1 <= values.Length - 1)
        {
          retValue = values[pos - 1];
        }
        else
        {
          retValue = string.Empty;
        }
        return retValue;
      }
      else
      {
        return base.ReadValue(section, key, pos);
      }
    }

    private List<string> GetKeys(string iniFile, string category)
    {
      string returnString = new string(' ', 32768);
      GetPrivateProfileStringW(category, null, null, returnString, 32768, iniFile);
      List<string> result = new List<string>(returnString.Split('\0'));
      // The buffer ends with the list terminator and then the unused space padding. Splitting on
      // '\0' turns these into an empty entry and a run of spaces, and these two entries are
      // removed.
      result.RemoveRange(result.Count - 2, 2);
      return result;
    }

    private List<string> GetCategories(string iniFile)
    {
      string returnString = new string(' ', 65536);

      GetPrivateProfileStringW(null, null, null, returnString, 65536, iniFile);
      List<string> result = new List<string>(returnString.Split('\0'));
      // This drops the same trailing empty entry and space padding as in GetKeys, leaving only the
      // section names.
      result.RemoveRange(result.Count - 2, 2);
      return result;
    }
    /// <summary>Removes all keys and there value in specified section from the the specified .ini file.</summary>
    /// <param name="section">Section of the 'ini' file.</param>
    public override void RemoveSection(string section)
    {
      // The section is removed from memory first and then from the file, so both stay in step.
      if (collection[section] != null)
      {
        collection.Remove(collection[section]);
      }
      base.RemoveSection(section);
    }
    #endregion

    #region Private functions

    /// <summary>
    /// Reads the contents of the file provide as constructor parameter.
    /// </summary>
    /// 
    private void ReadFileData()
    {
      collection = new IniFile.IniSectionCollection();
      List<string> cat = GetCategories(IniFile);
      foreach (string val in cat)
      {
        IniFile.IniSection s = new IniFile.IniSection(val);
        List<string> keys = GetKeys(IniFile, val);
        foreach (string val2 in keys)
        {
          // Each value comes through getString, so it is decoded with the ANSI code page and
          // limited by BufferLen.
          string data = getString(val, val2, string.Empty);
          IniFile.IniKeys k = new IniFile.IniKeys();
          k.Name = val2;
          k.Value = data;
          s.Add(k);

        }
        collection.Add(s);
      }
    }
    private long FileStamp()
    {
      FileInfo info = new FileInfo(IniFile);
      return info.LastWriteTimeUtc.Ticks + info.Length;
    }

    private void ReadFileNative()
    {
      fileStamp = FileStamp();
      collection = new IniFile.IniSectionCollection();
      IniFile.IniSectionCollection Sections = collection;
      // As for the API, a header is a line that starts with '[': the name, any characters up to
      // ']', is trimmed. A "[word]" inside a key's value is no header.
      Regex SectionPattern = new Regex(@"^\s*\[\s*([^\]]*?)\s*\]");
      // With no encoding given, StreamReader detects a byte order mark and otherwise reads UTF-8.
      // A missing file throws here, inside the constructor.
      using (StreamReader sr = encoding == null ?
      new StreamReader(IniFile) :
      new StreamReader(IniFile, encoding))
      {
        string line = string.Empty;
        IniFile.IniSection currentSection = null;
        while (sr.Peek() >= 0)
        {
          line = sr.ReadLine();
          if (string.IsNullOrEmpty(line)) continue;
          if (SectionPattern.IsMatch(line))
          {
            Match m = SectionPattern.Match(line);
            // A repeated section header reopens the existing section, so its keys are merged.
            if (!Sections.Contains(m.Groups[1].Value))
            {
              currentSection = new IniFile.IniSection(m.Groups[1].Value);
              Sections.Add(currentSection);
            }
            else
            {
              currentSection = Sections[m.Groups[1].Value];
            }
          }
          else
          {
            // Lines before the first section header are ignored.
            if (currentSection == null)
              continue;
            // The line is split at the first '='. "a = b=c" gives key a and value b=c. Lines
            // without '=' are skipped.
            int index = line.IndexOf("=");
            if (index == -1)
              continue;
            string itemKey = line.Substring(0, index).Trim();
            string itemValue = line.Substring(index + 1, line.Length - index - 1).Trim();
            IniFile.IniKeys k = new IniFile.IniKeys();
            k.Value = itemValue;
            k.Name = itemKey;
            currentSection.Add(k);
          }
        }
      }
    }


    #endregion
  }
}

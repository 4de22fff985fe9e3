using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IXNOREX
{
    /// <summary>
    /// Helpers shared by the whole program: the key of the data dictionaries and the XML
    /// settings file.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Key of one value in the TaskMgr dictionaries (DataRD, DataEmpty, ...):
        /// "item_hundredsDigit_device", e.g. item 103, digit 0, device 1 gives "103_0_1".
        /// All three parts are decimal, so every combination gives its own key, and the key
        /// holds no comma (DatFileSaveProc writes it into a CSV line).
        /// </summary>
        public static string GetDicKey(int nCom, int hundredsDigit, int nEqNo)
        {
            return string.Format("{0}_{1}_{2}", nCom, hundredsDigit, nEqNo);
        }

        /// <summary>
        /// Reads an object of the given type from the XML file in the program's folder.
        /// Returns null when the file is missing or cannot be read.
        /// </summary>
        public static object XMLRead(string fileName, Type type)
        {
            try
            {
                string path = Path.Combine(Application.StartupPath, fileName);
                if (!File.Exists(path))
                {
                    return null;
                }
                XmlSerializer serializer = new XmlSerializer(type);
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return serializer.Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the object as XML to the file in the program's folder, replacing the file.
        /// Returns false when the file cannot be written.
        /// </summary>
        public static bool XMLWrite(string fileName, object data)
        {
            if (data == null)
            {
                return false;
            }
            try
            {
                string path = Path.Combine(Application.StartupPath, fileName);
                XmlSerializer serializer = new XmlSerializer(data.GetType());
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    serializer.Serialize(fs, data);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// The recently opened files menu. The list is kept, most recent first, in a file under the
    /// user's application data folder.
    /// </summary>
    static class RecentFiles
    {
        /// <summary>
        /// Called with the path of the recent file the user picks.
        /// </summary>
        public delegate void MethodToCall(string filePath);

        private const int m_iMaxFiles = 5;

        internal static string m_strListFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                            "PrinoVex", "RecentFiles.txt");

        private static ToolStripMenuItem m_menu = null;

        private static MethodToCall m_method = null;

        /// <summary>
        /// Fills the menu with the kept list; picking an entry calls method with its path.
        /// </summary>
        public static void Init(ToolStripMenuItem menu, MethodToCall method)
        {
            m_menu = menu;
            m_method = method;
            fillMenu();
        }

        /// <summary>
        /// Puts an opened file at the top of the list.
        /// </summary>
        public static void AddFile(string filePath)
        {
            List<string> files = readList();
            files.Remove(filePath);
            files.Insert(0, filePath);
            Directory.CreateDirectory(Path.GetDirectoryName(m_strListFile));
            File.WriteAllLines(m_strListFile, files.Take(m_iMaxFiles));
            fillMenu();
        }

        private static List<string> readList()
        {
            return File.Exists(m_strListFile) ? File.ReadAllLines(m_strListFile).Where(f => f.Length > 0).ToList() : new List<string>();
        }

        private static void fillMenu()
        {
            if (m_menu == null)
            {
                return;
            }
            m_menu.DropDownItems.Clear();
            foreach (string strFile in readList())
            {
                m_menu.DropDownItems.Add(strFile, null, (sender, e) => m_method(strFile));
            }
            m_menu.Enabled = m_menu.DropDownItems.Count > 0;
        }
    }
}

// Stand-in for the Itenso RtfConverter library (not available): the parser, interpreter and
// support types ReadPST uses; the RTF text is carried through whole and turned into HTML by RtfPipe.
using System;
using System.IO;
using System.Linq;

namespace Itenso.Rtf
{
    public interface IRtfGroup
    {
    }

    public interface IRtfDocument
    {
    }

    public interface IRtfParserListener
    {
        void ParseEnd(string rtf);
    }

    public interface IRtfInterpreterListener
    {
    }

    /// <summary>
    /// The parsed RTF: the group tree and the interpreted document are both the RTF text itself.
    /// </summary>
    internal class RtfText : IRtfGroup, IRtfDocument
    {
        internal readonly string Text;

        internal RtfText(string text)
        {
            Text = text;
        }
    }
}

namespace Itenso.Rtf.Support
{
    public class RtfSource
    {
        internal readonly string Text;

        public RtfSource(Stream stream)
        {
            Text = new StreamReader(stream).ReadToEnd();
        }
    }

    public static class RtfInterpreterTool
    {
        /// <summary>
        /// Null listeners are skipped; the others take no part, as only the HTML is wanted.
        /// </summary>
        public static IRtfDocument BuildDoc(IRtfGroup rtfGroup, params IRtfInterpreterListener[] listeners)
        {
            return (RtfText)rtfGroup;
        }
    }
}

namespace Itenso.Rtf.Parser
{
    using Itenso.Rtf.Support;

    public class RtfParser
    {
        private readonly System.Collections.Generic.List<IRtfParserListener> m_listeners;

        public RtfParser(params IRtfParserListener[] listeners)
        {
            m_listeners = listeners.Where(l => l != null).ToList();
        }

        public bool IgnoreContentAfterRootGroup { get; set; }

        public void AddParserListener(IRtfParserListener listener)
        {
            m_listeners.Add(listener);
        }

        /// <summary>
        /// Checks that the text is RTF, cuts what follows the last closing brace when asked to, and
        /// hands the text to every listener.
        /// </summary>
        public void Parse(RtfSource rtfSource)
        {
            string rtf = rtfSource.Text.TrimStart();
            if (!rtf.StartsWith(@"{\rtf"))
            {
                throw new FormatException("not an RTF document");
            }
            if (IgnoreContentAfterRootGroup)
            {
                rtf = rtf.Substring(0, rtf.LastIndexOf('}') + 1);
            }
            foreach (IRtfParserListener listener in m_listeners)
            {
                listener.ParseEnd(rtf);
            }
        }
    }

    public class RtfParserListenerStructureBuilder : IRtfParserListener
    {
        public IRtfGroup StructureRoot { get; private set; }

        public void ParseEnd(string rtf)
        {
            StructureRoot = new RtfText(rtf);
        }
    }

    /// <summary>
    /// Writes the length of each parsed document to a log file.
    /// </summary>
    public class RtfParserListenerFileLogger : IRtfParserListener
    {
        private readonly string m_strLogFile;

        public RtfParserListenerFileLogger(string logFile)
        {
            m_strLogFile = logFile;
        }

        public void ParseEnd(string rtf)
        {
            File.AppendAllText(m_strLogFile, "parsed " + rtf.Length + " characters" + Environment.NewLine);
        }
    }
}

namespace Itenso.Rtf.Interpreter
{
    public class RtfInterpreterListenerFileLogger : IRtfInterpreterListener
    {
    }
}

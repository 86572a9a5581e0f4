// Stand-in for the Itenso RtfConverter library (not available): the image and HTML converter types
// ReadPST uses; the HTML comes from RtfPipe, images are not extracted.
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;

namespace Itenso.Rtf.Converter.Image
{
    public interface IRtfVisualImageAdapter
    {
    }

    public class RtfVisualImageAdapter : IRtfVisualImageAdapter
    {
        public RtfVisualImageAdapter(string fileNamePattern, ImageFormat targetFormat)
        {
        }
    }

    public class RtfImageConvertSettings
    {
        public RtfImageConvertSettings(IRtfVisualImageAdapter imageAdapter)
        {
        }

        public string ImagesPath { get; set; }

        public Color? BackgroundColor { get; set; }

        public float ScaleExtension { get; set; }
    }

    public class RtfImageConverter : IRtfInterpreterListener
    {
        public RtfImageConverter(RtfImageConvertSettings settings)
        {
        }
    }
}

namespace Itenso.Rtf.Converter.Html
{
    using System;
    using Itenso.Rtf.Converter.Image;

    [Flags]
    public enum RtfHtmlConvertScope
    {
        None = 0x00000000,
        Document = 0x00000001,
        Html = 0x00000010,
        Head = 0x00000100,
        Body = 0x00001000,
        Content = 0x00010000,
        All = Document | Html | Head | Body | Content
    }

    /// <summary>
    /// The options are taken and kept; RtfPipe writes its HTML in its own way.
    /// </summary>
    public class RtfHtmlConvertSettings
    {
        private readonly StringCollection m_styleSheetLinks = new StringCollection();

        public RtfHtmlConvertSettings(IRtfVisualImageAdapter imageAdapter)
        {
            ConvertScope = RtfHtmlConvertScope.All;
        }

        public string CharacterSet { get; set; }

        public string Title { get; set; }

        public string ImagesPath { get; set; }

        public bool IsShowHiddenText { get; set; }

        public bool UseNonBreakingSpaces { get; set; }

        public RtfHtmlConvertScope ConvertScope { get; set; }

        public StringCollection StyleSheetLinks
        {
            get { return m_styleSheetLinks; }
        }

        public bool ConvertVisualHyperlinks { get; set; }

        public string VisualHyperlinkPattern { get; set; }

        public string SpecialCharsRepresentation { get; set; }
    }

    public class RtfHtmlConverter
    {
        private readonly IRtfDocument m_rtfDocument;

        public RtfHtmlConverter(IRtfDocument rtfDocument, RtfHtmlConvertSettings settings)
        {
            m_rtfDocument = rtfDocument;
        }

        public string Convert()
        {
            // Unlike the Itenso converter, which builds HTML from the interpreted document
            // following its settings, this stub ignores the settings and has RtfPipe convert the
            // raw RTF text.
            return RtfPipe.Rtf.ToHtml(((RtfText)m_rtfDocument).Text);
        }
    }
}

// Stand-in for the settings class of the Itenso RtfConverter's Rtf2Html sample (not available):
// the fixed options ReadPST's RTF to HTML step reads; no images, no logs.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Itenso.Rtf.Converter.Html;

namespace Itenso.Rtf
{
    public class ProgramSettings
    {
        /// <summary>
        /// This value is fixed to Temp, whereas the Rtf2Html sample takes the source file's name
        /// from its command line. A null directory and ".html" therefore give Temp.html.
        /// </summary>
        public string SourceFileNameWithoutExtension { get; } = "Temp";

        public string CharacterSet { get; }

        public string ImagesPath { get; }

        public string ImageFileNamePattern { get; }

        public ImageFormat ImageFormat { get; } = ImageFormat.Jpeg;

        public bool ShowHiddenText { get; }

        public bool UseNonBreakingSpaces { get; }

        public RtfHtmlConvertScope ConvertScope { get; } = RtfHtmlConvertScope.None;

        public string StyleSheets { get; }

        public bool ConvertVisualHyperlinks { get; }

        public string VisualHyperlinkPattern { get; }

        public string SpecialCharsRepresentation { get; }

        public bool SaveImage { get; }

        public string DestinationDirectory { get; }

        public Color? ImageBackgroundColor { get; }

        public bool ExtendedImageScale { get; }

        public bool LogParser { get; }

        public string LogDirectory { get; }

        public string BuildDestinationFileName(string directory, string extension)
        {
            return Path.Combine(directory ?? "", SourceFileNameWithoutExtension + extension);
        }
    }
}

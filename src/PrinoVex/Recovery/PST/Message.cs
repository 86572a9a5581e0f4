/*
 * Holds the fixed user-facing texts as internal constants, some split in two so a caller can place
 * a file path or product name between the parts. The split pairs carry no spacing between them:
 * SUCCESS_MESSAGE_1 ends with a space but SUCCESS_MESSAGE_2 starts with a word, so whatever is
 * inserted must bring its own trailing space.
 */
using System.Linq;

namespace PrinoVex.Recovery.PST
{
    public class Message
    {
        internal const string SIZE_INVALID = "Please enter valid PST size.";
        internal const string SUCCESS_MESSAGE_1 = "The PST file selected from " ;
        internal const string SUCCESS_MESSAGE_2 = "is recovered successfully.";
        internal const string DEMO_MESSAGE_1 = "This is demo version of ";
        /// <summary>
        /// The item limit is only stated in this text; nothing here enforces it.
        /// </summary>
        internal const string DEMO_MESSAGE_2 = ". It allows you to convert only 15 items per folder.";
        internal const string WRONG_FILE_1 = "The selected PST file from the location ";
        internal const string WRONG_FILE_2 = "is invalid.Please select valid PST file.";
        internal const string BUSY_MESSAGE = "Another work in progress, Please wait till it finish.";
        internal const string SELECT_FILE = "Please load/scan the PST file before using the selected export option.";
        internal const string UPGRADE_FULL = "You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.";
        internal const string CLOSE_PREV_FILE = "Please close the currently scanned file first.";
        internal const string CLOSE_FILE = "Are you sure you would like to close currently scanned file? Click Yes to close or No to continue.";
        internal const string CANCEL_PREV = "Are you sure you would like to cancel the current activity? Click Yes to cancel the current activity else No to continue.";
        internal const string EXIT_APP = "Are you sure you would like to close the application? Click Yes to close the application else No to continue.";
    }
}

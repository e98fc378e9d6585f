/*
 * Holds the shared settings the add-in reads as static fields: folder paths under
 * C:\TunaWatermark, which Watermark joins with SEPARATOR and a file name to find source copies and
 * write stamped PDFs, plus the choice lists for position, angle, colour and opacity.
 */
namespace TunaWatermarkOutlookAddIn2007
{
    internal class Constants
    {
        public Constants()
        {
        }
        public static string DIRECTORY_NAME = "C:\\TunaWatermark";

        public static string SUB_DIRECTORY_NAME = "C:\\TunaWatermark\\WatermarkTemp";

        public static string PROFILE_DIRECTORY = "C:\\TunaWatermark\\Profiles";

        public static string TEMPLATE_DIRECTORY = "C:\\TunaWatermark\\Templates";

        public static string COPY_FILES = "C:\\TunaWatermark\\File Copies";

        /// <summary>
        /// Paths are built by plain concatenation, so none of the folder constants ends with a
        /// separator.
        /// </summary>
        public static string SEPARATOR = @"\";

        public static string BLANK_SPACE = " ";

        public static string NULL_STRING = "";

        public static string TEMP_FILE_NAME = @"Watermark";

        public static string TYPE_OF_ATTACHMENT = ".pdf";

        public static string DEFAULT = "Default";

        public static string PROFILE1 = @"Profile1";

        public static string PROFILE2 = @"Profile2";

        public static string TEXT_FILE = ".txt";

        public static string GET_IN_FOREGROUND = "under";

        public static string DUMMY_CONTENT = "sample.user@mail.example ";

        public static string MAIL_MERGE_DEFAULT_SALUTATION = "<Edit List...>";

        public static float DEFAULT_POSITION = 30;

        public static int FIRST_FILE = 0;

        public static string WARNING_MESSAGE = "Multilining watermark with a fontsize less than 10 might lead to undesirable system performance. Would you like to continue?";

        /// <summary>
        /// Watermark compares its position argument to these strings exactly and case-sensitively,
        /// so renaming an entry here stops that position from being drawn.
        /// </summary>
        public static string[] POSITION = {"Top Left", "Top Center", "Top Right", "Middle Left", "Middle Center", 
		"Middle Right", "Bottom Left", "Bottom Center", "Bottom Right", "Multiline"};

        public static int[] ANGLE = { 0, 30, 45, 60, 90, 120, 135, 150, 180, 270, 360 };

        public static string[] COLORS = {"Black", "Blue", "Cyan", "Light Gray", "Gray", "Green", "Magenta",
        "Orange", "Pink", "Red", "White", "Yellow"};

        public static string[] OPACITY = { "0", "5", "10", "20", "35", "50", "60", "75", "80", "90", "100" };

        public static int FILE_SIZE = 16;

        public static int ZERO = 0;

        /// <summary>
        /// The length of the column arrays: slots 1 to 15 hold the mail merge fields, slot 0 is
        /// not used.
        /// </summary>
        public static int LIST_SIZE = 16;

        /// <summary>
        /// Gap in PDF points kept between watermark text and the page edge; Top positions also
        /// subtract the font size, so height 842 with size 12 gives y 800.
        /// </summary>
        public static int MARGIN = 30;
    }
}

/*
 * Gathers the program's fixed values in one class: format strings for online-service addresses and
 * server-side user paths, names of files, folders and extensions for themes, user data, templates
 * and generated output, and the settings for recording and encoding video. Everything is a
 * compile-time constant except one static ArrayList of document extensions. That list is built
 * once when the class is first initialised and is shared by every caller.
 */
using System.Collections;

namespace NorveBex.Data
{
	public class Constants
	{
        #region Web-Service commands.
        public const string ELVIRO_URL = "www.resume-video-";
        internal const string ONLINE_SERVICE_COMMAND_FORMAT = "http://" + ELVIRO_URL + "{0}.example/{1}_{2}.0.html";

        public const string OnlineGuideCommand = "onlineguide";
        public const string OnlineHelpCommand = "onlinefaq";
        public const string ProductActivationCommand = "productactivation";
        public const string BuyCamCommand = "buyacam";
        public const string RedeemVoucherCommand = "redeemvoucher";
        public const string ReportErrorCommand = "reportanerror";
        public const string FeedBackCommand = "feedback";
        public const string TemplateDownloadCommand = "templatedownload";
        #endregion

        #region Directory Constants.
        public const string HYPERTEXT_ACCESS_AUTH_NAME = "NorveBex Video Application";
        /// <summary>
        /// Takes two String.Format arguments and uses forward slashes with a trailing slash, unlike
        /// the backslash-based local folder constants below.
        /// </summary>
        public const string HYPERTEXT_USER_FILE_PATH_FORMAT = "/home/cvoneusers/public_html/{0}/{1}/";
        public const string HYPERTEXT_ACCESS_DEFAULT_USER_NAME = "default_user";

        public const string CountDownImageName = "CountDown_";
        public const byte CountDownImageCount = 5;
        public const byte CountDownImageCountPosition = 10;

        /// <summary>
        /// The leading backslash lets these names be appended straight to a directory path that has
        /// no trailing separator. Appending them to a path that already ends in a backslash doubles
        /// it.
        /// </summary>
        public const string ThemeFileName = @"\style.urf";
        public const string UserDataFilename = @"\UserData.cvo";

        public const string DefaultFileName = @".dat";
        public const string AVI_FILE_EXTENTION = ".avi";
        public const string WMV_FILE_EXTENTION = ".wmv";

        /// <summary>
        /// Folder constants carry a backslash at both ends for the same kind of concatenation.
        /// ENCLOSURES_FOLDER and OutputFolder spell out RESUME_FOLDER joined with
        /// ENCLOSURES_FOLDER_NAME and FLASH_VIDEO_FOLDER as separate literals, so renaming one of
        /// these does not change the others.
        /// </summary>
        public const string TempFolder = @"\tmp\";
        public const string RESUME_FOLDER = @"\resume\";
        public const string ENCLOSURES_FOLDER = @"\resume\enclosures\";
        public const string ENCLOSURES_FOLDER_NAME = @"enclosures\";
        public const string TEMPLATE_IMAGES_FOLDER_NAME = @"img\";

        public const string FLASH_VIDEO_FOLDER = "flv\\";
        public const string OutputFolder = @"\resume\flv\";

        public const string APP_DOCUMENT_DOC_EXTENTION = ".doc";
        public const string APP_DOCUMENT_DOCX_EXTENTION = ".docx";
        public const string APP_DOCUMENT_PDF_EXTENTION = ".pdf";
        public const string APP_DOCUMENT_HTM_EXTENTION = ".htm";
        public const string APP_DOCUMENT_HTML_EXTENTION = ".html";
        public const string APP_DOCUMENT_XHTML_EXTENTION = ".xhtml";
        public const string APP_DOCUMENT_CSS_EXTENTION = ".css";
        public const string FFMPEG_EXTENTION = ".flv";
        public const string TEMPLATE_FILE_PATTERN = "template{0}.zip";
        public const string TEMPLATES_FOLDER = @"\templates\";

        /// <summary>
        /// Initialised once by createExtentionList, which reads only constants, so its place among
        /// the field declarations does not matter. It holds the six document extensions in
        /// declaration order and leaves out CSS and FLV. ArrayList.Contains compares strings
        /// exactly, so ".PDF" would not match ".pdf".
        /// </summary>
        public static ArrayList APP_DOCUMENT_EXTENTIONS = createExtentionList();

        private static ArrayList createExtentionList()
        {
            ArrayList  ext_list = new ArrayList();
            ext_list.Add(Constants.APP_DOCUMENT_DOC_EXTENTION);
            ext_list.Add(Constants.APP_DOCUMENT_DOCX_EXTENTION);
            ext_list.Add(Constants.APP_DOCUMENT_PDF_EXTENTION);
            ext_list.Add(Constants.APP_DOCUMENT_HTM_EXTENTION);
            ext_list.Add(Constants.APP_DOCUMENT_HTML_EXTENTION);
            ext_list.Add(Constants.APP_DOCUMENT_XHTML_EXTENTION);
            return ext_list;
        }

        public const string TEMPLATE_PREVIEW_FILENAME = "preview.jpg";
        public const string TEMPLATE_CONFIG_FILENAME = @"template.xml";
        public const string TEMPLATE_CSS_FILENAME = "style.css";
        public const string TEMPLATE_TOP_FRAME_NAME = @"titleframe.html";
        public const string TEMPLATE_RESUME_NAME = @"resume.html";
        public const string TEMPLATE_INDEX_NAME = @"index.html";
        public const string EMPTY_RESUME_NAME = @"EmptyResume.html";
        public const string EMPTY_VIDEO_NAME = @"EmptyVideo.html";
        public const string TEMPLATE_BORDER_FRAME_NAME = @"template4border.html";

        public const string TEMPLATE_FLASH_PLAYER_FILENAME = "240x180.swf";
        public const string TEMPLATE_FLASH_PLAYER_DEMO_FILENAME = "240x180_demo.swf";

        public const string TEMPLATE_FLASH_PLAYER_TOP_FILENAME = "440x180.swf";
        public const string TEMPLATE_FLASH_PLAYER_TOP_DEMO_FILENAME = "440x180_demo.swf";
        
        /// <summary>
        /// A double, so estimates keep the fraction: two minutes give 210820915.2.
        /// </summary>
        public const double AVI_BYTES_PER_MINUTE = 105410457.6;
        public const int MINIMUM_DISK_SPACE = 199999999;
        #endregion

        #region Recording Constants
        public const string AVI_VIDEO_CODEC_HUFFYUV = "(None)";
        public const byte AVI_VIDEO_FRAME_RATE = 25;
        public const short AVI_VIDEO_SIZE_WIDTH = 320;
        public const short AVI_VIDEO_SIZE_HEIGHT = 240;

        public const string AVI_AUDIO_CODEC_NAME = "(None)";
        public const int AVI_AUDIO_SAMPLING_RATE = 44100;
        public const short AVI_AUDIO_SAMPLE_SIZE = 16;
        public const short AVI_AUDIO_CHANELS = 1;
        #endregion

        #region Encoder Constants.
        public const string ENCODER_FILE_COPYRIGHT = @"www.resume-video.example NorveBex®";
        public const string ENCODER_FILE_DESCRIPTION = @"NorveBex® Application of ";
        public const bool EncoderSettings_HighQualitySettings = true;
        public const bool EncoderSettings_Deinterlace = true;
        public const int EncoderSettings_VideoBitRate = 360;
        public const bool EncoderSettings_VideoScaleBlur = true;

        /// <summary>
        /// 240x180 is three quarters of the 320x240 recording size on each side, which keeps the
        /// 4:3 shape, and it matches the 240x180 flash player file names. The 22050 below is half
        /// the 44100 recording sampling rate.
        /// </summary>
        public const string EncoderSettings_VideoSize = "240x180";
        public const double EncoderSettings_Offset = 0.1;
        public const double EncoderSettings_Duration = 0.0;

        public const short EncoderSettings_AudioBitRate = 128;
        public const long EncoderSettings_AudioSamplingRate = 22050;
        public const byte EncoderSettings_AudioChannel = 1;
        #endregion
	}
}

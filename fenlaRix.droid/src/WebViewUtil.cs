/*
 * Wraps HTML fragments in a full page whose head loads jQuery and Bootstrap from the app's assets
 * and adds CSS built from the current conference's subtitle font settings, then loads that page
 * into a WebView. Initialize computes the theme-derived CSS pieces once and caches them in static
 * fields for the rest of the process. Loading with the android_asset base URL is what lets the
 * relative WebContent paths in the head resolve.
 */
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using fenlarix.shared;
using System;

namespace fenlaRix.droid {
    public static class WebViewUtil {
        /// <summary>
        /// Set only after every cached style string is filled. The first head request with a
        /// non-null context triggers it, and changes to the theme or font size made after that are
        /// not picked up.
        /// </summary>
        private static bool _initialized;
        private static string _contentPaddingDefault;
        private static string _fontStyleDefault;
        private static string _fontFamilyDefault;
        private static string _fontSizeDefault;
        private static string _fontColorDefault;

        private static void Initialize(Context context) {
            _contentPaddingDefault = "5";
            // "bold" or "italic" in any letter case maps to one CSS declaration; any other value
            // adds no style.
            switch (AppThemeProperties.CurrentConference.Font.SubTitleFontStyle.ToLower()) {
                case "bold":
                    _fontStyleDefault = "font-weight: bold;";
                    break;
                case "italic":
                    _fontStyleDefault = "font-style: italic;";
                    break;
                default:
                    _fontStyleDefault = "";
                    break;
            }
            // A family X becomes "font-family: 'X';". An empty setting contributes nothing, and
            // the color on the line below follows the same rule.
            _fontFamilyDefault = !string.IsNullOrEmpty(AppThemeProperties.CurrentConference.Font.SubTitleFontFamily) ? "font-family: '" + AppThemeProperties.CurrentConference.Font.SubTitleFontFamily + "';" : "";
            // A subtitle size of 16 px yields "font-size: 16px;".
            _fontSizeDefault = "font-size: " + FontUtil.FontSizeSubTitlePx(context) + "px;";
            _fontColorDefault = !string.IsNullOrEmpty(AppThemeProperties.CurrentConference.Font.SubTitleFontColorHexValue) ? "color: " + AppThemeProperties.CurrentConference.Font.SubTitleFontColorHexValue + ";" : "";
            _initialized = true;
        }

        private static string CreateHtmlHeadFenlarix(Context context) {
            // A null context gives a null head, which string concatenation in BuildHtmlPage turns
            // into an empty string, so that page has no scripts or styles.
            if (context == null)
                return null;
            if (!_initialized) {
                Initialize(context
                    );
            }
            return "  <head>\n" +
                "    <script src=\"WebContent/Javascript/_jquery.js\" ></script>\n" +
                "    <script src=\"WebContent/Javascript/_bootstrap.min.js\" ></script>\n" +
                "    <link href=\"WebContent/CSS/_bootstrap.css\" rel=\"stylesheet\"/>\n" +
                "    <style type=\"text/css\">\n" +
                "      body { background-color: transparent;\n" +
                "      padding:" + _contentPaddingDefault + "px; " + _fontStyleDefault + _fontFamilyDefault + _fontSizeDefault + _fontColorDefault +
                "      }\n" +
                "      .information-editor-content .panel-title a {\n" +
                "\t       font-weight: bold;\n" +
                "\t       color: #ffffff !important;\n" +
                "\t       font-size: 15px;\n" +
                "      }\n" +
                "      .information-editor-content .panel-title a:hover {\n" +
                "          text-decoration: none;\n" +
                "      }\n" +
                "      .information-editor-content .panel-body {\n" +
                "           color: #000000;\n" +
                "      }\n" +
                "      .information-editor-content .panel-default .information-collapsed {\n" +
                "           background-color: #DA5E01;\n" +
                "      }\n" +
                "      .information-editor-content .panel-default .information-expanded {\n" +
                "           background-color: #626366;\n" +
                "      }\n" +
                "      .information-editor-content h1, .information-editor-content h2, .information-editor-content h3, .information-editor-content h4, .information-editor-content h5, .information-editor-content h6 {\n" +
                "           color: #000000;\n" +
                "      }\n" +
                "    </style>\n" +
                "  </head>\n";
        }

        public static string BuildHtmlPage(Context context, string htmlContent) {
            return BuildHtmlPage(context, htmlContent, null);
        }

        /// <summary>
        /// A non-empty textColorHex becomes an inline body style, which outranks the body color
        /// from the head's stylesheet; the shorter overload passes null and keeps the theme color.
        /// </summary>
        public static string BuildHtmlPage(Context context, string htmlContent, string textColorHex) {
            var headContent = CreateHtmlHeadFenlarix(context);
            return "<html>\n" +
                headContent +
                (string.IsNullOrEmpty(textColorHex) ? "  <body>" : "  <body style='color:" + textColorHex + "'>") +
                htmlContent +
                "  </body></html>";
        }

        public static string LoadAssetBaseUrl {
            get {
                return "file:///android_asset/";
            }
        }

        public static void LoadContentIntoWebView(WebView webView, string htmlContent) {
            LoadContentIntoWebView(webView, htmlContent, null);
        }

        public static void LoadContentIntoWebView(WebView webView, string htmlContent, string textColorHex) {
            // JavaScript is switched on because the page head loads the jQuery and Bootstrap
            // scripts.
            webView.Settings.JavaScriptEnabled = true;
            var wholePage = BuildHtmlPage(webView.Context, htmlContent, textColorHex);
            LoadHtmlIntoWebView(webView, wholePage);
        }

        public static void LoadHtmlIntoWebView(WebView webView, string htmlPage) {
            // Using the asset base URL instead of plain data loading lets the relative WebContent
            // paths in the head resolve against the app's assets.
            webView.LoadDataWithBaseURL(LoadAssetBaseUrl, htmlPage, "text/html", "UTF-8", null);
        }
    }
}

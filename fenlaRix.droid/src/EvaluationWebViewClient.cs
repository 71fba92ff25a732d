/*
 * Intercepts WebView navigations whose URL starts with "evaluation:" and turns a "formData"
 * submission into a saved evaluation result. Each Choice, Range or Text query field becomes one
 * answer, and every answer is linked to a single new result id. After the save, a styled
 * confirmation dialog is shown, and its OK button closes the hosting activity. The page's
 * alertModal script also runs, and the WebView background is made transparent. Any other URL is
 * passed back to the WebView to load normally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    public class EvaluationWebViewClient : WebViewClient
    {
        /// <summary>
        /// Host activity: it supplies the font assets and the layout inflater, and it is the screen
        /// finished when OK is tapped.
        /// </summary>
        Android.App.Activity _activity;
        /// <summary>
        /// Event being evaluated: its id becomes the result's Target, and its
        /// Module_Evaluation_Title becomes the dialog title.
        /// </summary>
        EventView _eventView;
        /// <summary>
        /// Replaced on every evaluation URL with a manager built over a connection from
        /// SQLiteConnectionDB.CreateInstance.
        /// </summary>
        EvaluateResultViewManager _evaluateResultManager;
        /// <summary>
        /// Kept in a field so the OK click handler can reach the dialog and dismiss it.
        /// </summary>
        AlertDialog dlgAlert;
        Android.Graphics.Typeface georgiaTypeFace;

        public EvaluationWebViewClient(Android.App.Activity activity, EventView eventView)
        {
            _activity = activity;
            _eventView = eventView;
        }

        /// <summary>
        /// Only "evaluation:" URLs are handled here. Returning false lets the WebView load any
        /// other URL.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView webView, string url)
        {
            string tokenHeader = "evaluation:";

            if (!url.StartsWith(tokenHeader)) return false;

            // Expects "evaluation:action?query". The URL must contain '?', or indexing [1] fails.
            var actionstring = url.Substring(tokenHeader.Length).Split('?');
            // The action is the text between "evaluation:" and the first '?'. For example,
            // "evaluation:formData?Range_x=4" gives "formData".
            var action = actionstring[0];
            // Only the text between the first and any second '?' is parsed into name/value pairs.
            var param = System.Web.HttpUtility.ParseQueryString(actionstring[1]);

            // The connection and manager are created for every evaluation URL, including actions
            // other than formData, which save nothing.
            var conn = SQLiteConnectionDB.CreateInstance();
            _evaluateResultManager = new EvaluateResultViewManager(conn.conn);

            if (action == "formData")
            {
                EvaluateResultView evaluateResult = new EvaluateResultView();
                List<AnswerView> answerViews = new List<AnswerView>();

                // One id links every answer below to this result.
                evaluateResult.id = Guid.NewGuid();

                // Keys that contain none of Choice, Range or Text, such as evaluationId and
                // saveEvaluation, add no answer. Answers keep the order of the query keys.
                foreach (var key in param.AllKeys)
                {                   

                    // Keys look like "Range_<guid>". The part after the underscore must parse as a
                    // GUID, and Contains also matches longer prefixes.
                    var keyToken = key.ToString().Split('_');
                    // The tests run in order, so a prefix containing both "Choice" and "Text" is
                    // stored as a Choice answer.
                    if (keyToken[0].Contains("Choice"))
                    {
                        System.Console.WriteLine("Choice found");
                        // A choice value is a comma list, so "a,b" becomes two entries.
                        AnswerView answerChoice = new AnswerView
                        {
                            Type = QuestionType.Choice,
                            AnswerChoices = param[key].ToString().Split(',').ToList(),
                            QuestionID = Guid.Parse(keyToken[1]),
                            FK_EvaluateResult = evaluateResult.id,
                            id = Guid.NewGuid()
                        };


                        answerViews.Add(answerChoice);
                    }
                    else if (keyToken[0].Contains("Range"))
                    {
                        System.Console.WriteLine("Range found");

                        // A range value must be an integer, so "4" becomes 4.
                        AnswerView answerRange = new AnswerView
                        {
                            Type = QuestionType.Range,
                            AnswerRange = Int32.Parse(param[key].ToString()),
                            QuestionID = Guid.Parse(keyToken[1]),
                            FK_EvaluateResult = evaluateResult.id,
                            id = Guid.NewGuid()
                        };
                        answerViews.Add(answerRange);

                    }
                    else if (keyToken[0].Contains("Text"))
                    {
                        System.Console.WriteLine("Text found");
                        AnswerView answerText = new AnswerView
                        {
                            Type = QuestionType.Text,
                            AnswerText = param[key].ToString(),
                            QuestionID = Guid.Parse(keyToken[1]),
                            FK_EvaluateResult = evaluateResult.id,
                            id = Guid.NewGuid()
                        };
                        answerViews.Add(answerText);

                    }
                }

                // A form with no matching keys still saves a result, with an empty answer list.
                evaluateResult.Answers = answerViews;
                evaluateResult.Target = _eventView.id;
                // The form must post an "evaluationId" GUID.
                evaluateResult.EvaluateID = Guid.Parse(param["evaluationId"]);
                // The result is saved before the dialog shows, so dismissing the dialog does not
                // undo the save.
                _evaluateResultManager.SaveEvaluateResult(evaluateResult);

                    // The Georgia font is loaded from assets again on each submission and is used
                    // for the title, message and button.
                    georgiaTypeFace = Android.Graphics.Typeface.CreateFromAsset(_activity.Assets, "fonts/Georgia.ttf");

                        dlgAlert = new Android.App.AlertDialog.Builder(_activity, Android.App.AlertDialog.ThemeHoloLight).Create();

                        var popup_title = _eventView.Module_Evaluation_Title;
                        var popup_message = StringConfig.evaluation_submitted_popup_message;

                        // One layout holds both the title and the message text, so both reach the
                        // dialog through SetCustomTitle.
                        View customTitle = _activity.LayoutInflater.Inflate(Resource.Layout.evaluation_popup, null);
                        TextView evaluation_popup_title = customTitle.FindViewById<TextView>(Resource.Id.evaluation_popup_title);
                        TextView evaluation_popup_message = customTitle.FindViewById<TextView>(Resource.Id.evaluation_popup_message);
                        evaluation_popup_title.Text = popup_title;
                        evaluation_popup_message.Text = popup_message;

                        evaluation_popup_title.SetTypeface(georgiaTypeFace, Android.Graphics.TypefaceStyle.Bold);
                        evaluation_popup_message.SetTypeface(georgiaTypeFace, Android.Graphics.TypefaceStyle.Normal);
                        dlgAlert.SetCustomTitle(customTitle);

                        // The OK button belongs to the dialog body layout, not the dialog's
                        // built-in buttons, so it gets its own Click handler below.
                        View viewCustom = _activity.LayoutInflater.Inflate(Resource.Layout.evaluation_popup_button, null);
                        dlgAlert.SetView(viewCustom);
                        var btnOk = viewCustom.FindViewById<Button>(Resource.Id.evaluation_popup_button);
                        // The button label and message come from StringConfig, while only the
                        // title depends on the event.
                        btnOk.Text = StringConfig.evaluation_submitted_popup_button;
                        btnOk.SetTypeface(georgiaTypeFace, Android.Graphics.TypefaceStyle.Normal);

                        dlgAlert.Window.Attributes.WindowAnimations = Resource.Style.alert_dialog_animation;

                        dlgAlert.Show();

                        //ok
                        btnOk.Click += (object a, EventArgs b) =>
                        {
                            dlgAlert.Dismiss();
                            _activity.OverridePendingTransition(Resource.Animation.abc_slide_open_bottom, Resource.Animation.abc_slide_close_top);
                            // Closes the screen that holds this WebView, using the slide
                            // animations requested on the line before.
                            _activity.Finish();
                        };


                // The saveEvaluation value is only logged and does not affect what is saved or
                // shown.
                var buttonString = param["saveEvaluation"];
                System.Console.WriteLine("button:" + buttonString);
                // Calls the page's own alertModal function after the save.
                var javaScript = "alertModal();";
                // Runs the script in the page by loading a "javascript:" URL. This happens
                // alongside the native dialog just shown.
                webView.LoadUrl("javascript:" + javaScript);
                 webView.SetBackgroundColor(Android.Graphics.Color.Transparent);

            }
            // True for every evaluation: URL, so the WebView never tries to load that scheme.
            return true;

        }

    }
}
